/*
 * Runs scene transitions behind a full-screen sprite fade. The object survives scene loads and is
 * exposed through a static instance. LoadGame and LoadMainMenu start one coroutine. It fades to
 * opaque, switches to the loading scene, fades back, and additively loads the target while holding
 * a minimum duration. It then fades again, unloads the loading scene and unused assets, and fades
 * out. isBusy blocks a second request until that sequence ends.
 */
using System.Collections;

using UnityEngine.SceneManagement;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SceneLoader : MonoBehaviour
{
    private const string TITLE_SCENE_NAME = "1_TitleScene";
    private const string LOADING_SCENE_NAME = "2_LoadingScene";
    private const string GAME_SCENE_NAME = "3_GameScene";

    private const float MIN_DURATION = 1.5f;
    private const float FADE_SPEED = 1f;

    private const float MIN_ALPHA = 0;
    private const float MAX_ALPHA = 1;

    public static SceneLoader instance;
    [HideInInspector]
    public bool isBusy = false;

    private SpriteRenderer _fadeImage;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);

        _fadeImage = GetComponent<SpriteRenderer>();
    }

    public void LoadGame()
    {
        if (isBusy)
        {
            return;
        }

        StartCoroutine(LoadScene(GAME_SCENE_NAME));
    }

    public void LoadMainMenu()
    {
        if (isBusy)
        {
            return;
        }

        StartCoroutine(LoadScene(TITLE_SCENE_NAME));
    }

    /// <summary>
    /// The loading scene is loaded in single mode, so it replaces the current scene. The target is
    /// then added on top, so both stay loaded until LoadingSceneManager removes the loading scene.
    /// </summary>
    private IEnumerator LoadScene(string sceneName)
    {
        isBusy = true;

        yield return StartCoroutine(FadeIn());
        yield return SceneManager.LoadSceneAsync(LOADING_SCENE_NAME);
        yield return StartCoroutine(FadeOut());

        // The 1.5-second minimum starts after the fade-out. If the additive load takes 0.4s, the
        // loop then waits about 1.1s more.
        float endTime = Time.time + MIN_DURATION;

        yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

        while (Time.time < endTime)
        {
            yield return null;
        }

        // The screen is faded opaque first, so the loading scene is unloaded and assets are freed
        // out of sight.
        yield return StartCoroutine(FadeIn());

        LoadingSceneManager.UnloadLoadingScene();

        Resources.UnloadUnusedAssets();

        yield return StartCoroutine(FadeOut());

        isBusy = false;
    }

    public IEnumerator FadeIn()
    {
        Color spriteColor = _fadeImage.color;

        // Uses unscaled time, so the fade still progresses when Time.timeScale is 0. At FADE_SPEED
        // 1, going from 0 to 1 takes about one second. The last step can overshoot, which the
        // assignment after the loop clamps.
        while (spriteColor.a < MAX_ALPHA)
        {
            yield return null;

            spriteColor.a += FADE_SPEED * Time.unscaledDeltaTime;
            _fadeImage.color = spriteColor;
        }

        //на всякий случай
        spriteColor.a = MAX_ALPHA;
        _fadeImage.color = spriteColor;
    }

    public IEnumerator FadeOut()
    {
        Color spriteColor = _fadeImage.color;

        // Mirrors FadeIn: it lowers alpha by the same rate each frame and clamps to 0 once the
        // loop exits.
        while (spriteColor.a > MIN_ALPHA)
        {
            yield return null;

            spriteColor.a -= FADE_SPEED * Time.unscaledDeltaTime;
            _fadeImage.color = spriteColor;
        }

        //на всякий случай
        spriteColor.a = MIN_ALPHA;
        _fadeImage.color = spriteColor;
    }
}
