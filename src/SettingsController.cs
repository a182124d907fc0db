/*
 * Stores and applies three volume levels: music, sounds and speech. Values live in PlayerPrefs,
 * with defaults used when a key is absent. Start sorts every AudioSource in the scene into one of
 * three lists by tag and applies the saved values. Slider callbacks preview a new value on their
 * list and keep it pending. SaveAndApplyNewSettings persists the pending values, while
 * DenyNewSettings reverts the sources to the saved ones.
 */
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine;

public class SettingsController : MonoBehaviour
{
    public const string TAG_MUSIC = "Music";
    public const string TAG_SOUND = "Sound";
    public const string TAG_SPEECH = "Speech";

    private const string MUSIC_VOLUME_KEY = "musicVolume";
    private const string SOUNDS_VOLUME_KEY = "soundsVolume";
    private const string SPEECH_VOLUME_KEY = "speechVolume";

    private const float DEFAULT_MUSIC_VOLUME = 0.25f;
    private const float DEFAULT_SOUNDS_VOLUME = 0.5f;
    private const float DEFAULT_SPEECH_VOLUME = 0.75f;

    public static SettingsController instance;

    public Slider musicSlider;
    public Slider soundsSlider;
    public Slider speechSlider;

    private readonly List<AudioSource> _soundsAudioSources = new List<AudioSource>();
    private readonly List<AudioSource> _musicAudioSources = new List<AudioSource>();
    private readonly List<AudioSource> _speechAudioSources = new List<AudioSource>();

    private float _newMusicVolume;
    private float _newSoundsVolume;
    private float _newSpeechVolume;

    private void Awake()
    {
        // Keeps the screen from dimming for as long as the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A later instance destroys its own GameObject at once, so the first one stays in
        // instance.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    private void Start()
    {
        // Only sources that exist when Start runs are collected. Nothing else in this class adds
        // to the lists, so sources created later keep their own volume.
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource audioSource in audioSources)
        {
            switch (audioSource.tag)
            {
                // "Decoration"-tagged sources count as speech, and "GameController" ones count as
                // music. Any other tag, including untagged sources, falls to sounds.
                case TAG_SPEECH:
                case "Decoration":
                    _speechAudioSources.Add(audioSource);
                    break;
                case "GameController":
                case TAG_MUSIC:
                    _musicAudioSources.Add(audioSource);
                    break;
                default:
                    _soundsAudioSources.Add(audioSource);
                    break;
            }
        }

        ApplySavedSettings();

        // Pending values start from the sliders, not from PlayerPrefs. If the sliders were not
        // synced through UpdateSlidersValueVisual, saving without moving them writes the sliders'
        // values.
        _newMusicVolume = musicSlider.value;
        _newSoundsVolume = soundsSlider.value;
        _newSpeechVolume = speechSlider.value;
    }

    public float GetMusicVolume()
    {
        return GetValueByKey(MUSIC_VOLUME_KEY, DEFAULT_MUSIC_VOLUME);
    }

    public float GetSoundsVolume()
    {
        return GetValueByKey(SOUNDS_VOLUME_KEY, DEFAULT_SOUNDS_VOLUME);
    }

    public float GetSpeechVolume()
    {
        return GetValueByKey(SPEECH_VOLUME_KEY, DEFAULT_SPEECH_VOLUME);
    }

    public void UpdateSlidersValueVisual()
    {
        musicSlider.value = GetMusicVolume();
        soundsSlider.value = GetSoundsVolume();
        speechSlider.value = GetSpeechVolume();
    }

    /// <summary>
    /// Changes what plays immediately but writes nothing. The value stays pending until
    /// SaveAndApplyNewSettings or DenyNewSettings is called.
    /// </summary>
    public void TryNewMusicVolume()
    {
        _newMusicVolume = musicSlider.value;
        ApplyValToArray(_musicAudioSources, _newMusicVolume);
    }

    public void TryNewSoundsVolume()
    {                                   
        _newSoundsVolume = soundsSlider.value;
        ApplyValToArray(_soundsAudioSources, _newSoundsVolume);
    }

    public void TryNewSpeechVolume()
    {
        _newSpeechVolume = speechSlider.value;
        ApplyValToArray(_speechAudioSources, _newSpeechVolume);
    }

    /// <summary>
    /// Writes all three pending values, even ones not changed, and reapplies from storage. The
    /// sources therefore end up matching what was saved.
    /// </summary>
    public void SaveAndApplyNewSettings()
    {
        PlayerPrefs.SetFloat(MUSIC_VOLUME_KEY, _newMusicVolume);
        PlayerPrefs.SetFloat(SOUNDS_VOLUME_KEY, _newSoundsVolume);
        PlayerPrefs.SetFloat(SPEECH_VOLUME_KEY, _newSpeechVolume);
        PlayerPrefs.Save();
        ApplySavedSettings();
    }

    /// <summary>
    /// Pending fields are left as they are. A later save without moving the sliders still writes
    /// them.
    /// </summary>
    public void DenyNewSettings()
    {
        ApplySavedSettings();
    }

    private void ApplySavedSettings()
    {
        ApplyValToArray(_musicAudioSources, GetMusicVolume());
        ApplyValToArray(_soundsAudioSources, GetSoundsVolume());
        ApplyValToArray(_speechAudioSources, GetSpeechVolume());
    }

    private void ApplyValToArray(IEnumerable<AudioSource> array, float value)
    {
        foreach (AudioSource audioSource in array)
        {
            audioSource.volume = value;
        }
    }

    private float GetValueByKey(string key, float defaultValue)
    {
        // A missing key yields the default, for example 0.25 for music on a first launch.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultValue;
    }
}
