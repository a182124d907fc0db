/*
 * Plays and cancels the reactions of clickable scene objects. PlayClickableEvent starts a delayed
 * sound and a delayed animation only when the object is idle, then enables the colliders of the
 * event's follow-up objects. StopClickableEvens stops every coroutine started here, then silences
 * and resets the tagged direct children of a decoration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BackEventsProcessor : MonoBehaviour
{
    /// <summary>
    /// Every started sound and animation coroutine is recorded so StopClickableEvens can cancel
    /// those still waiting out their delay.
    /// </summary>
    private List<IEnumerator> _activeCoroutines = new List<IEnumerator>();

    public void StopClickableEvens(GameObject decoration)
    {
        if (!decoration)
        {
            return;
        }

        //останавливаем все coroutine
        foreach (IEnumerator coroutine in _activeCoroutines)
        {
            StopCoroutine(coroutine);
        }

        //отключаем кликабельные объекты
        Transform[] clickableObjects = decoration.transform
            .Cast<Transform>()
            .Where(c => c.gameObject.tag == ClickableObject.TAG)
            .ToArray();

        foreach (Transform clickableObject in clickableObjects)
        {
            AudioSource[] allAudios = clickableObject.GetComponents<AudioSource>();

            foreach (AudioSource audioSource in allAudios)
            {
                audioSource.Stop();
            }

            Animator animator = clickableObject.GetComponent<Animator>();
            if(animator != null)
            {
                // "Empty" is the idle state that CanPlayClickEvent requires before the next event.
                animator.Play("Empty");
            }
        }
    }

    public void PlayClickableEvent(ClickableEvent cEvent)
    {
        // An object counts as busy while its Animator layer 0 is not in "Empty" or any of its
        // audio sources is playing, so a click during a running reaction is dropped.
        if (!CanPlayClickEvent(cEvent.eventObject))
        {
            return;
        }
        PlayClickSound(cEvent);
        PlayClickAnim(cEvent);

        // Colliders of follow-up objects are enabled even when the event has no sound or
        // animation.
        cEvent.Objects4activateSetActive(true);
    }

    private bool CanPlayClickEvent(GameObject eventObject)
    {
        if (!eventObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Empty"))
        {
            return false;
        }

        foreach (AudioSource aud in eventObject.GetComponents<AudioSource>())
        {
            if (aud.isPlaying)
            {
                return false;
            }
        }

        return true;
    }

    private void PlayClickSound(ClickableEvent cEvent)
    {
        if (cEvent.audioFileName == null)
        {
            return;
        }

        AudioSource[] aSrcArr = cEvent.eventObject.GetComponents<AudioSource>();
        foreach (AudioSource aSrc in aSrcArr)
        {
            // The sound is chosen by clip name, and only the first matching source plays; with no
            // match nothing plays.
            if (aSrc.clip.name == cEvent.audioFileName)
            {
                IEnumerator coroutine = ClickSoundCoroutine(aSrc, cEvent.audioDelay);
                _activeCoroutines.Add(coroutine);
                StartCoroutine(coroutine);
                break;
            }
        }
    }

    private IEnumerator ClickSoundCoroutine(AudioSource aSrc, float delay)
    {
        yield return new WaitForSeconds(delay);
        aSrc.Play();
    }

    private void PlayClickAnim(ClickableEvent cEvent)
    {
        if (cEvent.animName == null)
        {
            return;
        }

        IEnumerator coroutine = ClickAnimCoroutine(cEvent.eventObject, cEvent.animName, cEvent.animDelay);
        _activeCoroutines.Add(coroutine);
        StartCoroutine(coroutine);
    }

    private IEnumerator ClickAnimCoroutine(GameObject eventObject, string animationName, float delay)
    {
        yield return new WaitForSeconds(delay);
        eventObject.GetComponent<Animator>().Play(animationName);
    }
}
