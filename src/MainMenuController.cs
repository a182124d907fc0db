/*
 * Main menu: after 1 s the music fades in, and after another 0.5 s the logo fader is hidden.
 * StartGame fades the music out and loads the game scene unless SceneLoader is already busy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {
    const float MUSIC_FADE_SPEED = 3.5f;

    AudioSource _audioSource;

    [SerializeField]
    Image logoFader;

    void Awake() {
    	_audioSource = GetComponent<AudioSource>();
    }

    IEnumerator Start() {
        yield return new WaitForSeconds(1f);

        StartCoroutine(Utils.MusicFadeIn(_audioSource, MUSIC_FADE_SPEED));

        yield return new WaitForSeconds(0.5f);

        logoFader.gameObject.SetActive(false);
    }
    
    public void StartGame() {
        if (SceneLoader.instance.isBusy) {
            return;
        }

        StartCoroutine(Utils.MusicFadeOut(_audioSource, MUSIC_FADE_SPEED));
        SceneLoader.instance.LoadGame();
    }
}
