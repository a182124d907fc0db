/*
 * Walks the story from the title screen to the ending: loading, chapter 1's timed timeline, Next
 * and Prev, armed taps, the final window and where the ads fall. Times come from the trace through
 * TimeOf and are compared to one decimal place.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J1 to J6: the title, the story chapters, navigation, taps, the ending and the ads.</summary>
public class StoryTests : EngineTest
{
    [Fact]
    public void J1_TitleMusicFadesInAndPlayShowsTheLoadingSceneBeforeTheGame()
    {
        StartTitle();
        Wait(2f);
        // After two seconds the title music has faded in to 0.25 and the logo fader is gone.
        Assert.Equal(0.25f, Find("MainMenuController").GetComponent<AudioSource>().volume, 3);
        Assert.Null(Engine.FindActive("LogoFader"));
        Assert.NotNull(Find("SceneLoader").GetComponent<SceneLoader>());

        Click("Play");
        Wait(0.5f);
        // A second Play half a second after the first must not load again; each scene is loaded
        // exactly once.
        Click("Play");
        Wait(3.5f);
        // The loading scene is up at four seconds after Play and gone by seven.
        Assert.NotNull(Engine.FindActive("LoadingSceneManager"));
        Wait(3f);
        Assert.Null(Engine.FindActive("LoadingSceneManager"));
        Assert.False(SceneLoader.instance.isBusy);
        Assert.Equal(1, Count("scene 3_GameScene loaded"));
        Assert.Equal(1, Count("scene 2_LoadingScene loaded"));
        Assert.NotNull(Engine.FindActive("GameController"));
    }

    [Fact]
    public void J2_ChapterOneStartsAfterItsDelayAndPlaysItsTimelineAtItsTimes()
    {
        StartGame();
        // One scenario for each of the 25 chapters.
        Assert.Equal(25, Game.scenarioController.scenarios.Count);
        Assert.Equal(Vector3.zero, Find("Decorations01").transform.position);
        float start = TimeOf("sound Chapter_01_01_intro play");
        // The intro speech starts 2.3 seconds after the game scene loads. Later times count from
        // it: the Tsar at +5, Ivan at +16.5.
        Assert.Equal(TimeOf("scene 3_GameScene loaded") + 2.3f, start, 1);
        Wait(20f);
        Assert.Equal(start + 5f, TimeOf("anim Tsar Appeare"), 1);
        Assert.Equal(start + 16.5f, TimeOf("anim Ivan Appeare"), 1);
        Transform ivan = Find("Ivan").transform;
        // Ivan is moved under the Middle layer at that local position.
        Assert.Equal("Middle", ivan.parent.name);
        Assert.Equal(new Vector3(-4.56f, -0.92f, 0f).ToString(), ivan.localPosition.ToString());
        Assert.Equal(0.25f, Find("GameController").GetComponent<AudioSource>().volume, 3);
    }

    [Fact]
    public void J3_NextAndPrevChangeChaptersAndPutTheActorsBack()
    {
        StartGame();
        Assert.Null(Engine.FindActive("Prev"));
        Wait(20f);
        Click("NextChapterBtn");
        Wait(4f);
        Assert.Equal(2, Game.chapterNum);
        // Leaving chapter 1 parks Ivan at x -100 with no parent and moves its decoration out to x
        // 100.
        Assert.Equal(new Vector3(-100f, 0f, 0f).ToString(), Find("Ivan").transform.position.ToString());
        Assert.Null(Find("Ivan").transform.parent);
        Assert.Equal(new Vector3(100f, 0f, 0f).ToString(), Find("Decorations01").transform.position.ToString());
        Assert.True(Find("Prev").activeSelf);

        // Chapter 2 is a mini-game, so Prev asks just as Next does, and Skip is needed to reach
        // chapter 1.
        Click("Prev");
        Wait(1f);
        Click("Skip");
        Wait(4f);
        Assert.Equal(1, Game.chapterNum);

        // Chapter 3 played again starts its timeline as long after the change as the first time.
        GoToChapter(2);
        // Chapter 3 is entered twice from chapter 2, each time through Skip. The delay from Skip
        // to chapter 3's intro is measured from the skip time and must match to one decimal.
        var introAfterSkip = new float[2];
        for (int visit = 0; visit < 2; visit++)
        {
            Click("NextChapterBtn");
            Wait(1f);
            float skip = Time.time;
            Click("Skip");
            Wait(4f);
            introAfterSkip[visit] = TimeOf("sound Chapter_03_01_intro play", skip) - skip;
            if (visit == 0) { Click("Prev"); Wait(4f); }
        }
        Assert.Equal(introAfterSkip[0], introAfterSkip[1], 1);

        GoToChapter(25);
        // On chapter 25 Next is gone and Home is shown.
        Assert.Null(Engine.FindActive("NextChapterBtn"));
        Assert.True(Find("Home").activeSelf);
    }

    [Fact]
    public void J4_TapOnTheArmedActorStartsTheNextPartAndEarlierTapsDoNothing()
    {
        StartGame();
        GoToChapter(3);
        // The bird is armed 26.6 seconds after the intro starts, so the first tap does nothing.
        // The wait is worked out so the second tap lands at that point.
        float start = TimeOf("sound Chapter_03_01_intro play");
        Click("Zhar_ptitsa");
        Assert.DoesNotContain("Chapter_03_03_not_catch", Trace);
        Wait(start + 26.6f - Time.time);
        Click("Zhar_ptitsa");
        Wait(1f);
        Assert.Contains("sound Chapter_03_03_not_catch play", Trace);
        Assert.Contains("anim Zhar_ptitsa Hide", Trace);

        Wait(8f);
        // The feather's tap ends the chapter: it disappears and the Next button animates in.
        Click("Feather");
        Wait(2f);
        Assert.Contains("anim Feather Disappeare", Trace);
        Assert.Contains("anim NextChapterBtn NextBtn", Trace);
    }

    [Fact]
    public void J5_ChapterTwentyFiveEndsWithTheFinalWindowAndHomeGoesBackToTheTitle()
    {
        StartGame();
        GoToChapter(25);
        // The final window appears within 25 seconds, at y 3.43.
        Wait(25f);
        Assert.Contains("anim FinalWindow Appeare", Trace);
        Assert.Equal(new Vector3(0f, 3.43f, 0f).ToString(), Find("FinalWindow").transform.position.ToString());
        // Home returns to the title: Play is active and GameController is gone.
        Click("Home");
        Wait(5f);
        Assert.NotNull(Engine.FindActive("Play"));
        Assert.Null(Engine.FindActive("GameController"));
    }

    [Fact]
    public void J6_OneAdShowsInEachHalfAtADrawnChapter()
    {
        StartGame();
        var adChapters = new System.Collections.Generic.List<int>();
        // Records each chapter where the number of ad lines grew. Exactly two must, one from each
        // list of allowed chapters. The seed fixed in EngineTest makes the draw repeatable.
        for (int chapter = 2; chapter <= 25; chapter++)
        {
            int ads = Count("] ad ");
            GoToChapter(chapter);
            if (Count("] ad ") > ads) adChapters.Add(chapter);
        }
        Assert.Equal(2, adChapters.Count);
        Assert.Contains(adChapters[0], new[] { 3, 4, 6, 8, 12 });
        Assert.Contains(adChapters[1], new[] { 19, 21, 22, 24, 25 });
    }
}
