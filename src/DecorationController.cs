/*
 * Manages scene backdrops tagged "Decoration". It records where each backdrop sat at init, moves
 * the one a scenario names under the camera, hands it to the ParallaxController on the same
 * object, and puts it back afterwards. InitDecorations must run before
 * SetDecorationsToStartChapter or CleanDecorations, because both read the array and position table
 * it builds. It also fades a per-backdrop music clip in and out through the shared AudioSource,
 * and it toggles the cloud scripts inside the active backdrop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecorationController : MonoBehaviour
{
    public const string TAG_DECORATION = "Decoration";
    public const string BACK_LAYER_NAME = "Back";
    public const string MIDDLE_LAYER_NAME = "Middle";
    public const string FRONT_LAYER_NAME = "Front";
    /// <summary>
    /// Passed to both Utils fade coroutines.
    /// </summary>
    const float MUSIC_FADE_SPEED = 2.0f;

    [HideInInspector]
    public GameObject currentDecoration;
    GameObject[] _allDecorations;
    /// <summary>
    /// Keyed by GameObject name, so Add throws if two tagged decorations share a name.
    /// </summary>
    Dictionary<string, Vector3> _decorationsDefaultPosition;
    
    ParallaxController _parallaxController;

    AudioSource _audioSource;
    AudioClip _activeCip;
    IEnumerator _stopMusicCoroutine;

    void Start()
    {
        _parallaxController = GetComponent<ParallaxController>();
        _audioSource = GetComponent<AudioSource>();
    }

    public void InitDecorations()
    {
        _decorationsDefaultPosition = new Dictionary<string, Vector3>();
        _allDecorations = GameObject.FindGameObjectsWithTag(TAG_DECORATION);
        foreach (GameObject dec in _allDecorations)
        {
            string decName = dec.name;
            Vector3 defaultDecorationPosition = dec.transform.position;
            _decorationsDefaultPosition.Add(decName, defaultDecorationPosition);
        }
    }

    public void SetDecorationsToStartChapter(AbstractScenario scenario)
    {
        currentDecoration = GetDecorationByName(scenario.decorationsName);
        if (currentDecoration)
        {
            Vector3 cameraPosition = Camera.main.gameObject.transform.position;
            // Assigning a Vector2 to the position sets z to 0, so the decoration takes the
            // camera's x and y but not its depth.
            currentDecoration.transform.position = new Vector2(cameraPosition.x, cameraPosition.y);
            _parallaxController.SetCurrentDecorations(currentDecoration);
            SetCloudsActive(true);
        }
    }

    public void CleanDecorations(bool keepMusic)
    {
        if (currentDecoration)
        {
            _parallaxController.StopCurrentDecoration();
            // Parallax first resets the layers inside the decoration. Then the root goes back to
            // the position InitDecorations recorded under its name.
            currentDecoration.transform.position = _decorationsDefaultPosition[currentDecoration.name];

            // A fade-out starts only if a clip was loaded. The coroutine is stored so
            // StartDecorationsMusic can cancel it.
            if (!keepMusic && _activeCip)
            {
                _stopMusicCoroutine = Utils.MusicFadeOut(_audioSource, MUSIC_FADE_SPEED);
                StartCoroutine(_stopMusicCoroutine);
            }
            SetCloudsActive(false);
        }
        // Cleared even when nothing was active, so StartDecorationsMusic does nothing until a new
        // chapter's decoration is set.
        currentDecoration = null;
        _activeCip = null;
    }

    public void StartDecorationsMusic(string clipName)
    {
        if (currentDecoration && !string.IsNullOrEmpty(clipName))
        {
            // Loaded by name from the Resources folder Music/Decorations; a missing asset gives
            // null through the as cast.
            _activeCip = Resources.Load("Music/Decorations/" + clipName) as AudioClip;
            _audioSource.clip = _activeCip;

            // A pending fade-out would otherwise keep lowering the volume while the new clip fades
            // in.
            if (_stopMusicCoroutine != null)
            {
                StopCoroutine(_stopMusicCoroutine);
                _stopMusicCoroutine = null;
            }
            StartCoroutine(Utils.MusicFadeIn(_audioSource, MUSIC_FADE_SPEED));
        }
    }

    GameObject GetDecorationByName(string decName)
    {
        // Exact, case-sensitive match on the name; it returns the first hit, or null. A null makes
        // SetDecorationsToStartChapter skip all its setup.
        foreach(GameObject dec in _allDecorations)
        {
            if (dec.name.Equals(decName))
            {
                return dec;
            }
        }
        return null;
    }

    void SetCloudsActive(bool isActive)
    {
        if (currentDecoration)
        {
            CloudsController[] cloudsScripts = currentDecoration.GetComponentsInChildren<CloudsController>();
            foreach (CloudsController cloudsScript in cloudsScripts)
            {
                cloudsScript.cloudsActive = isActive;
            }
        }
    }
}
