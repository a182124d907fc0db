/*
 * Checks GameController's rules for chapter changes and music, and the way scenario events undo
 * themselves. It uses the same start, click, wait and trace-count helpers as the other engine
 * tests.
 */
using UnityEngine;
using Xunit;

public class RulesTests : EngineTest
{
    [Fact]
    public void NextChapterDropsAClickWhileChangingOnTheLastChapterOrUnderAWindow()
    {
        StartGame();
        GoToChapter(3);
        // The second call comes 0.5 seconds into the first change and is dropped, so two calls
        // take chapter 3 only to 4.
        Game.NextChapter(true);
        Wait(0.5f);
        Game.NextChapter(true);
        Wait(4f);
        Assert.Equal(4, Game.chapterNum);

        // With the pause window up, the Next button is disabled and a direct NextChapter call
        // changes nothing either.
        Click("Pause");
        Wait(0.5f);
        Assert.False(Find("NextChapterBtn").GetComponent<UnityEngine.UI.Button>().interactable);
        Game.NextChapter(true);
        Wait(4f);
        Assert.Equal(4, Game.chapterNum);
        Click("Resume");
        Wait(1f);

        GoToChapter(25);
        // On chapter 25, the last, NextChapter does nothing.
        Game.NextChapter(true);
        Wait(4f);
        Assert.Equal(25, Game.chapterNum);
    }

    [Fact]
    public void MusicIsKeptWhenTheIncomingChapterSaysSoAndGoingBackAsksTheChapterLeft()
    {
        StartGame();
        GoToChapter(2);
        // Chapter 2 keeps the music started for chapter 1, so only one play is traced. Chapter 3
        // then starts forest_night.
        Assert.Equal(1, Count("sound GameController play"));
        GoToChapter(3);
        Assert.Contains("sound GameController play forest_night", Trace);
        Assert.Equal(2, Count("sound GameController play"));

        // Going back from 3 to 2 plays music a third time, with the Decor1 clip.
        Click("Prev");
        Wait(4f);
        Assert.Equal(2, Game.chapterNum);
        Assert.Equal(3, Count("sound GameController play"));
        Assert.Equal("Decor1", Find("GameController").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void StoppingAChapterUndoesItsFlipHideAndMove()
    {
        StartGame();
        GameObject ivan = Find("Ivan");
        var events = new AbstractEvent[] {
            new FlipActor("Ivan", 0f), new SetActorVisibility("Ivan", false, 0f), new SetActorPosition("Ivan", 1f, 2f, null, 0f)
        };
        // The events run as coroutines on the scenario controller, as a chapter would run them,
        // and 0.1 seconds lets all three act.
        foreach (AbstractEvent e in events) Game.scenarioController.StartCoroutine(e.StartEvent());
        Wait(0.1f);
        Assert.Equal(-1f, ivan.transform.localScale.x);
        Assert.False(ivan.GetComponent<SpriteRenderer>().enabled);
        // Vectors are compared through ToString, which rounds each component, so tiny float error
        // does not fail the check.
        Assert.Equal(new Vector3(1f, 2f, 0f).ToString(), ivan.transform.position.ToString());
        // Stop restores the flip and the visibility, and puts Ivan back at x -100, where J3 finds
        // actors after a chapter change.
        foreach (AbstractEvent e in events) e.Stop();
        Assert.Equal(1f, ivan.transform.localScale.x);
        Assert.True(ivan.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(new Vector3(-100f, 0f, 0f).ToString(), ivan.transform.position.ToString());
    }
}
