/*
 * Covers the rate, pause, settings and credits windows through WindowsController and
 * RateAppController. The rate tests hinge on the connection check. EngineTest points the default
 * proxy at a port where nothing listens, and one test instead starts WebPage on a free port and
 * points the proxy there. Settings and the rate answers go through PlayerPrefs, whose file Restart
 * keeps, so persistence is checked across a restart.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J11 to J14: the rate window, pause, settings and the credits.</summary>
public class WindowTests : EngineTest
{
    [Fact]
    public void J11_WithThePageTheEndingAsksForARatingAndRateNowNeverAsksAgain()
    {
        // Port 0 lets the listener take any free port, which is read back from its endpoint for
        // the proxy.
        TcpListener page = WebPage.Start(0);
        try
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)page.LocalEndpoint).Port);
            StartGame();
            Assert.True(RateAppController.instance.CanShowRateWindow());
            GoToChapter(25);
            Wait(25f);
            // With the page reachable, the rate window takes the final window's place at the
            // ending.
            Assert.Contains("anim RateAppWindow ShowWindow", Trace);
            Assert.DoesNotContain("anim FinalWindow Appeare", Trace);
            Click("RateNow");
            Wait(1f);
            Assert.Contains("url market://details?id=com.example.ivan_and_wolf", Trace);
            Assert.False(WindowsController.instance.HasActiveWindows());

            // Restart keeps the PlayerPrefs file, so the Rate Now answer is remembered and the
            // window is no longer offered.
            Restart();
            Wait(2f);
            Click("Play");
            Wait(8f);
            Assert.False(RateAppController.instance.CanShowRateWindow());
        }
        finally
        {
            // Stop in finally also runs when an assertion fails. It makes AcceptTcpClient throw,
            // which ends WebPage's serving thread.
            page.Stop();
        }
    }

    [Fact]
    public void J11_LaterAsksAgainAfterADayNeverStopsAskingAndWithoutThePageTheCheckFails()
    {
        StartGame();
        // No page is served here, so the check fails and the window has to be opened directly.
        Assert.False(RateAppController.instance.CanShowRateWindow());
        WindowsController.instance.ShowRateAppWindow();
        Wait(1f);
        Click("Later");
        Wait(1f);
        Assert.False(WindowsController.instance.HasActiveWindows());
        // Later blocks asking for a day. Storing a time 1.1 days back, in DateTime.ToBinary form,
        // allows asking again.
        Assert.False(RateAppController.instance.CanShowByPlayerPrefs());
        PlayerPrefs.SetString("LATE_ASK_TO_RATE_DATE_TIME_KEY", DateTime.Now.AddDays(-1.1).ToBinary().ToString());
        Assert.True(RateAppController.instance.CanShowByPlayerPrefs());

        WindowsController.instance.ShowRateAppWindow();
        Wait(1f);
        Click("Never");
        Wait(1f);
        // Never blocks asking again, even with that stored time a day old.
        Assert.False(RateAppController.instance.CanShowByPlayerPrefs());
    }

    [Fact]
    public void J12_PauseFreezesTheTimelineAndItsSoundsWhileTheMusicPlaysOn()
    {
        StartGame();
        Click("Pause");
        // Ten paused seconds: timeScale is 0, the intro speech stops and the Tsar's entrance, due
        // five seconds in, does not come. The music keeps playing.
        Wait(10f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Find("Chapter_01_01_intro").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("GameController").GetComponent<AudioSource>().isPlaying);
        Assert.DoesNotContain("anim Tsar Appeare", Trace);
        Assert.False(Find("Pause").GetComponent<Button>().interactable);

        Click("Resume");
        Wait(1f);
        // On resume the intro speech carries on, the one-shot appear sound is not restarted, and
        // the Tsar arrives within three more seconds.
        Assert.True(Find("Chapter_01_01_intro").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("actor_appeare").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("Pause").GetComponent<Button>().interactable);
        Wait(3f);
        Assert.Contains("anim Tsar Appeare", Trace);
    }

    [Fact]
    public void J13_SlidersPreviewSaveKeepsAcrossARestartAndCancelPutsTheSavedBack()
    {
        StartTitle();
        Wait(2f);
        AudioSource music = Find("MainMenuController").GetComponent<AudioSource>();
        Click("Settings");
        Wait(1f);
        // The slider opens at the saved volume, and moving it changes the music at once, before
        // any save.
        Assert.Equal(0.25f, Find("MusicSlider").GetComponent<Slider>().value);
        Find("MusicSlider").GetComponent<Slider>().value = 0.6f;
        Assert.Equal(0.6f, music.volume);
        Click("Save");
        Wait(1f);

        Restart();
        // Three seconds after the restart the title music has faded in to the saved 0.6.
        Wait(3f);
        music = Find("MainMenuController").GetComponent<AudioSource>();
        Assert.Equal(0.6f, music.volume, 3);
        Click("Settings");
        Wait(1f);
        Find("MusicSlider").GetComponent<Slider>().value = 0.1f;
        Assert.Equal(0.1f, music.volume);
        // Cancel puts the saved 0.6 back over the previewed 0.1.
        Click("Cancel");
        Wait(1f);
        Assert.Equal(0.6f, music.volume);
        Assert.False(WindowsController.instance.HasActiveWindows());
    }

    [Fact]
    public void J13_SettingsOverPauseHidesThePauseWindowAndBringsItBack()
    {
        StartGame();
        Click("Pause");
        Wait(1f);
        Click("Settings");
        Wait(1f);
        // Settings opened over pause first hides the pause window. After Cancel, pause shows again
        // once settings hides, and the game stays paused with Next disabled.
        Assert.True(Trace.IndexOf("anim PauseWindow HideWindow") < Trace.IndexOf("anim SettingsWindow ShowWindow"));
        Click("Cancel");
        Wait(1f);
        Assert.True(Trace.IndexOf("anim PauseWindow ShowWindow", Trace.IndexOf("anim SettingsWindow HideWindow")) > 0);
        Assert.True(WindowsController.instance.HasActiveWindows());
        Assert.False(Find("NextChapterBtn").GetComponent<Button>().interactable);
        Assert.Equal(0f, Time.timeScale);
        Click("Resume");
        Wait(1f);
        Assert.True(Find("NextChapterBtn").GetComponent<Button>().interactable);
    }

    [Fact]
    public void J14_CreditsScrollUpToTheirEndAndClosingPutsThemBack()
    {
        StartTitle();
        Wait(2f);
        RectTransform text = Find("CreditsText").GetComponent<Text>().rectTransform;
        Click("About");
        Wait(1.5f);
        // The credits are scrolling within 1.5 seconds, stop at 1350 by the end, and closing them
        // resets the text to 0.
        Assert.True(text.anchoredPosition.y > 0f);
        Wait(30f);
        Assert.Equal(1350f, text.anchoredPosition.y);
        Click("CloseAbout");
        Wait(1f);
        Assert.Equal(0f, text.anchoredPosition.y);
        Assert.False(WindowsController.instance.HasActiveWindows());
    }
}
