/*
 * Keeps a stack of open dialog windows over a dimming screen fader. Opening a window fades the
 * screen to half opacity and disables the game buttons on the game screen. It also hides the
 * current top window and waits until that window reports itself inactive before pushing and
 * showing the new one. Closing hides the top window, pops it, re-shows the one below, and fades
 * the screen out once the stack is empty. The pause and skip windows also pause the game, resume
 * it, or mark the puzzle running in GameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowsController : MonoBehaviour
{
    const float PAUSE_TRANSPARENCY = 0.5f;
    const float SCREEN_FADE_SPEED = 1f;

    /// <summary>
    /// The first instance is kept; any later one destroys its own object in Awake.
    /// </summary>
    public static WindowsController instance;

    [SerializeField]
    Image screenFader;
    [SerializeField]
    WindowGUI settingsWindow;
    [SerializeField]
    WindowGUI aboutGameWindow;
    [SerializeField]
    WindowGUI skipMiniGameWindow;
    [SerializeField]
    WindowGUI pauseWindow;
    [SerializeField]
    WindowGUI rateAppWindow;
    [SerializeField]
    bool isGameScreen = true;

    Stack<WindowGUI> _activeWindows;  

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
        _activeWindows = new Stack<WindowGUI>();
    }

    // Use this for initialization
    void Start()
    {
        List<WindowGUI> windows = new List<WindowGUI>() { settingsWindow, aboutGameWindow, skipMiniGameWindow, pauseWindow, rateAppWindow };
        foreach (WindowGUI window in windows)
        {
            if (window)
            {
                // Each assigned window is activated and linked back to this controller; empty
                // slots are skipped.
                window.gameObject.SetActive(true);
                window.parentController = this;            
            }
        }
        Color startColor = screenFader.color;
        // The fader starts fully transparent and inactive; FadeInScreenCor activates it again.
        startColor.a = 0f;
        screenFader.color = startColor;
        screenFader.gameObject.SetActive(false);
    }

    public bool HasActiveWindows()
    {
        return _activeWindows.Count > 0;
    }

    public void ShowSettingsWindow()
    {
        FindObjectOfType<SettingsController>().UpdateSlidersValueVisual();
        ShowWindow(settingsWindow);
    }

    public void ShowAboutGameWindow()
    {
        ShowWindow(aboutGameWindow);
    }

    public void ShowRateAppWindow()
    {
        ShowWindow(rateAppWindow);
    }

    public void ShowSkipMiniGameWindow(bool skipForward)
    {
        skipMiniGameWindow.skipMiniGameForward = skipForward;
        ShowWindow(skipMiniGameWindow);
    }

    public void ShowPauseWindow()
    {
        if (isGameScreen)
        {
            GameController.instance.PauseGame();
        }
        ShowWindow(pauseWindow);
    }

    void ShowWindow(WindowGUI window)
    {
        // The two coroutines run side by side, so the fade and the window switch overlap.
        StartCoroutine(FadeInScreenCor(PAUSE_TRANSPARENCY));
        StartCoroutine(ShowWindowCoroutine(window));
    }

    IEnumerator ShowWindowCoroutine(WindowGUI window)
    {
        if (isGameScreen)
        {
            SetGuiButtonsActive(false);
        }

        if (_activeWindows.Count > 0)
        {
            WindowGUI prevWindow = _activeWindows.Peek();
            prevWindow.Hide();
            // Blocks until DeactivateWindow clears the previous window's isActive. Until that
            // happens, the new window is not shown.
            yield return StartCoroutine(WaitForWindowDeactivate(prevWindow));
        }
       
        window.isActive = true;
        _activeWindows.Push(window);
        window.Show();
    }

    public void HideActiveWindow()
    {
        // Peek throws on an empty stack, so call this only while a window is open.
        StartCoroutine(HideActiveWindowCoroutine(_activeWindows.Peek()));
    }

    IEnumerator HideActiveWindowCoroutine(WindowGUI window)
    {
        if (isGameScreen && window == pauseWindow)
        {
            GameController.instance.ResumeGame();
        }

        window.Hide();
        yield return StartCoroutine(WaitForWindowDeactivate(window));
        // The pop happens only after deactivation, so the closing window still counts in
        // HasActiveWindows while it hides.
        _activeWindows.Pop();

        bool hasActiveWindows = HasActiveWindows();
        if (hasActiveWindows)
        {
            _activeWindows.Peek().Show();
        }

        if (isGameScreen)
        {
            // Buttons come back only when no window remains open.
            SetGuiButtonsActive(!hasActiveWindows);

            if (window == skipMiniGameWindow)
            {
                // Closing the skip window sets the puzzle running again.
                GameController.instance.puzzleScript.puzzleRunning = true;
            }
        }

        if (!HasActiveWindows())
        {
            StartCoroutine(FadeOutScreenCor());
        }
    }

    IEnumerator WaitForWindowDeactivate(WindowGUI window)
    {
        while (window.isActive)
        {
            yield return null;
        }
    }

    void SetGuiButtonsActive(bool isActive)
    {
        GameController gmCon = GameController.instance;
        gmCon.nextBtn.GetComponent<Button>().interactable = isActive;
        gmCon.prevBtn.GetComponent<Button>().interactable = isActive;
        gmCon.pauseBtn.GetComponent<Button>().interactable = isActive;
    }

    public IEnumerator FadeInScreenCor(float targetAlpha)
    {
        screenFader.gameObject.SetActive(true);
        Color newColor = screenFader.color;
        // Uses unscaled time, so Time.timeScale does not affect the fade. At speed 1, going from 0
        // to 0.5 alpha takes about half a second.
        while (newColor.a < targetAlpha)
        {
            newColor.a += Time.unscaledDeltaTime * SCREEN_FADE_SPEED;
            screenFader.color = newColor;
            yield return null;
        }
        // Clamps the final step's overshoot to the exact target.
        newColor.a = targetAlpha;
        screenFader.color = newColor;
    }

    public IEnumerator FadeOutScreenCor()
    {
        Color newColor = screenFader.color;
        while (newColor.a > 0f)
        {
            newColor.a -= Time.unscaledDeltaTime * SCREEN_FADE_SPEED;
            screenFader.color = newColor;
            yield return null;
        }
        newColor.a = 0f;
        screenFader.color = newColor;
        // The fader is deactivated once it is fully transparent; FadeInScreenCor turns it back on.
        screenFader.gameObject.SetActive(false);
    }
}
