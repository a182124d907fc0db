/*
 * Tracks whether the stone reacts to arrows and which speech is current, so setting a new speech
 * stops the previous one.
 */
using UnityEngine;

public class BigStone : MonoBehaviour
{
    [HideInInspector]
    public bool isActive;

    private AudioSource _currentSpeech;

    public void Activate(bool isActive)
    {
        this.isActive = isActive;
        _currentSpeech = null;
    }

    public void SetNewSpeech(AudioSource newSpeech)
    {
        if (_currentSpeech)
        {
            _currentSpeech.Stop();
        }
        _currentSpeech = newSpeech;
    }
}
