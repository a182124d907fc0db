/*
 * Makes a tagged scene object respond to taps. A tap either hands a queued scenario to the
 * scenario controller or plays a one-off tap animation and then switches the idle animation. Other
 * code arms this behaviour through the hidden public fields before the player taps.
 */
using System.Collections;
using UnityEngine;

public class Actor : MonoBehaviour
{
    public bool staticActor;

    public string tapAnimationName;

    [HideInInspector] public Animator animator;

    [HideInInspector] public bool scenarioAnimPlay;

    [HideInInspector] public string newDefaultAnimName;

    [HideInInspector] public bool canTapActor;

    [HideInInspector] public bool mustStartNextScenario;
    [HideInInspector] public AbstractScenario nextScenario;

    private bool _tapAnimPlay;

    private void Start()
    {
        animator = GetComponent<Animator>();
    }

    private void OnMouseDown()
    {
        // Taps are ignored while a tap animation is running, so rapid taps cannot restart it
        // midway.
        if (!canTapActor || _tapAnimPlay || !GameController.instance.CanInteractWithGame())
        {
            return;
        }

        if (mustStartNextScenario && nextScenario != null)
        {
            GameController.instance.scenarioController.ProcessScenario(nextScenario);
            // Clearing the queue and disabling taps makes the scenario start only once per arming.
            mustStartNextScenario = false;
            nextScenario = null;
            canTapActor = false;
        }
        else
        {
            if (animator && !string.IsNullOrEmpty(tapAnimationName))
            {
                StartCoroutine(PlayActorTapAnim());
            }
        }
    }

    IEnumerator PlayActorTapAnim()
    {
        _tapAnimPlay = true;

        animator.Play(tapAnimationName);

        // Waiting one frame lets the Animator enter the new state, so the length read next belongs
        // to the tap clip.
        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);

        if (!string.IsNullOrEmpty(newDefaultAnimName))
        {
            animator.Play(newDefaultAnimName);
        }

        _tapAnimPlay = false;
    }
}
