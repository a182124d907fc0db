/*
 * Holds static helpers: an in-place list shuffle, a tag-filtered lookup of child components, and
 * music fade coroutines.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Utils
{
    /// <summary>
    /// Scaling by the saved music volume makes the fade take about 1/fadeSpeed seconds at any
    /// volume. With volume 0.25 and speed 1, the coefficient is 0.25 and the fade takes about one
    /// second.
    /// </summary>
    private static float getFadeCoef(float fadeSpeed)
    {
        return fadeSpeed * SettingsController.instance.GetMusicVolume();
    }

    /// <summary>
    /// Swaps each index i with a random index from i up to Count - 1, since the integer
    /// Random.Range excludes its maximum. Each item is therefore placed once from the remaining
    /// unplaced items.
    /// </summary>
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            T temp = list[i];
            int randomIndex = Random.Range(i, list.Count);
            list[i] = list[randomIndex];
            list[randomIndex] = temp;
        }
    }

    /// <summary>
    /// Looks only at direct children, not deeper descendants.
    /// </summary>
    public static List<T> FindComponentInChildWithTag<T>(GameObject parent, string tag)
    {
        var goList = new List<T>();

        foreach (Transform child in parent.transform)
        {
            if (child.tag == tag)
            {
                goList.Add(child.GetComponent<T>());
            }
        }

        // Callers get null rather than an empty list when no child has the tag, so they must check
        // for null.
        if (goList.Count == 0)
        {
            goList = null;
        }

        return goList;
    }

    /// <summary>
    /// Starts playback at volume 0 and raises it each frame until it reaches the saved music
    /// volume, then clamps to that value.
    /// </summary>
    public static IEnumerator MusicFadeIn(AudioSource music, float fadeSpeed)
    {
        float maxVolume = SettingsController.instance.GetMusicVolume();
        float currentVolume = 0;
        music.volume = currentVolume;
        music.Play();

        float fadeCoeff = getFadeCoef(fadeSpeed);

        while (true)
        {
            if (currentVolume >= maxVolume)
            {
                music.volume = maxVolume;
                yield break;
            }

            currentVolume += Time.unscaledDeltaTime * fadeCoeff;
            music.volume = currentVolume;

            yield return null;
        }
    }

    /// <summary>
    /// Begins from the saved music volume, not the source's current volume. When the volume reaches
    /// 0, it stops the source and sets the volume exactly to 0.
    /// </summary>
    public static IEnumerator MusicFadeOut(AudioSource music, float fadeSpeed)
    {
        float currentVolume = SettingsController.instance.GetMusicVolume();
        music.volume = currentVolume;

        float fadeCoeff = getFadeCoef(fadeSpeed);

        while (true)
        {
            if (currentVolume <= 0)
            {
                music.Stop();
                music.volume = 0;
                yield break;
            }

            currentVolume -= Time.unscaledDeltaTime * fadeCoeff;
            music.volume = currentVolume;

            yield return null;
        }
    }
}
