/*
 * A clickable scene object that tags itself. On each allowed click it picks one of its events at
 * random and passes it to the game controller with itself as the target. Reset returns the
 * animator to "Empty" and disables the colliders of every event's follow-up objects.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class ClickableObject : MonoBehaviour
{
    public const string TAG = "ClickableObject";
    public ClickableEvent[] clickableEvents;

    private List<string> _availableAnimationsNames;

    private Animator _animator;

    void Awake()
    {
        tag = TAG;
        _animator = GetComponent<Animator>();
    }

    void Start()
    {
        _availableAnimationsNames = new List<string>();

        AnimationClip[] clips = _animator.runtimeAnimatorController.animationClips;

        foreach (AnimationClip animationClip in clips)
        {
            string animName = animationClip.name;
            if ("Empty" != animName)
            {
                _availableAnimationsNames.Add(animName);
            }
        }
    }

    void OnMouseDown()
    {
        if (!GameController.instance.CanInteractWithGame())
        {
            return;
        }

        if (clickableEvents.Length > 0)
        {
            // With int bounds the upper limit is excluded, so three events give indices 0 to 2,
            // each equally likely.
            int eventIndex = Random.Range(0, clickableEvents.Length);
            ClickableEvent clickableEvent = clickableEvents[eventIndex];
            clickableEvent.eventObject = gameObject;

            GameController.instance.PlayClickableEvent(clickableEvent);
        }
    }

    public void Reset()
    {
        _animator.Play("Empty");
        foreach (ClickableEvent cEvent in clickableEvents)
        {
            cEvent.Objects4activateSetActive(false);
        }
    }
}
