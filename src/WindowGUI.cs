/*
 * A window that WindowsController shows and hides through animator states. Show sets isActive, and
 * the flag stays true after Hide until DeactivateWindow clears it. WindowsController waits on that
 * flag before it switches windows. SkipMiniGame lets GameController skip the mini-game and advance
 * the chapter.
 */
using UnityEngine;

public class WindowGUI : MonoBehaviour
{
    const string SHOW_ANIMATION_NAME = "ShowWindow";
    const string HIDE_ANIMATION_NAME = "HideWindow";

    [HideInInspector]
    public WindowsController parentController;
    [HideInInspector]
    public bool isActive = false;
    [HideInInspector]
    public bool skipMiniGameForward = false;

    public void Show()
    {
        isActive = true;
        GetComponent<Animator>().Play(SHOW_ANIMATION_NAME);        
    }

    public void Hide()
    {
        GetComponent<Animator>().Play(HIDE_ANIMATION_NAME);
    }

    public void DeactivateWindow()
    {
        isActive = false;
    }

    public void SkipMiniGame()
    {
        GameController.instance.canSkipMiniGame = true;
        GameController.instance.NextChapter(skipMiniGameForward);
    }
}
