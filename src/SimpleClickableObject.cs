/*
 * On click, plays the Activate animation and the sound on this object, skipping whichever
 * component is absent.
 */
using UnityEngine;

public class SimpleClickableObject : MonoBehaviour
{
    Animator _animator;
    AudioSource _audioSource;

    private void Awake()
    {
        _animator = GetComponent<Animator>();
        _audioSource = GetComponent<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (_animator)
        {
            _animator.Play("Activate");
        }
        if (_audioSource)
        {
            _audioSource.Play();
        }
    }
}
