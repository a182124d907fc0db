/*
 * A tappable arrow under a BigStone. A tap plays a click sound and a press animation. If the stone
 * is active, the tap also makes the audio of the arrow's "speech" child the stone's current speech
 * and plays it.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class ArrowOnBigStone : MonoBehaviour
{
    [SerializeField] private BigStone _bigStone;

    private bool _isPressed;
    private Animator _animator;
    private AudioSource _tapSound;

    private AudioSource _speech;
    // Use this for initialization

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _tapSound = GetComponent<AudioSource>();
        // The serialized reference is overwritten here, so the arrow must sit directly under an
        // object that has a BigStone.
        _bigStone = transform.parent.GetComponent<BigStone>();
        _speech = transform.FindChild("speech").GetComponent<AudioSource>();
    }

    void OnMouseDown()
    {
        if (_isPressed)
        {
            return;
        }
        StartCoroutine(OnPressedAction());
    }

    IEnumerator OnPressedAction()
    {
        _isPressed = true;

        _tapSound.Play();
        _animator.Play("ArrowPressed");

        if (_bigStone.isActive)
        {
            _bigStone.SetNewSpeech(_speech);
            _speech.Play();
        }

        yield return null;
        _isPressed = false;
    }
}
