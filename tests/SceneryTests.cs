/*
 * Checks the scenery in the opening chapters that moves by itself or answers taps: delayed tap
 * events, objects that vanish, the big stone's arrows, the parallax layers and the idle
 * animations. Positions are read from transforms and animation states through Engine.StateOf.
 * Sounds and animations are counted in the trace by regex.
 */
using UnityEngine;
using Xunit;

/// <summary>J15 to J18: clickable scenery, tap-to-vanish, the big stone, parallax and the living scenery.</summary>
public class SceneryTests : EngineTest
{
    /// <summary>
    /// Local x of a named active object, used to read the parallax layers.
    /// </summary>
    static float X(string name) { return Find(name).transform.localPosition.x; }

    [Fact]
    public void J15_ATapPlaysOneEventAfterItsDelaysIgnoresTapsWhileBusyAndEnablesTheLinkedCollider()
    {
        StartGame();
        // The first tap enables the bucket's collider at once.
        Click("Well");
        Assert.True(Find("Well_bucket").GetComponent<Collider2D>().enabled);
        Wait(0.5f);
        // This tap comes 0.5 seconds later, while the first event still runs, and is ignored.
        // After four seconds there is exactly one sound and one animation, and the well rests in
        // its Empty state.
        Click("Well");
        Wait(4f);
        Assert.Equal(1, Count(@"sound Well play"));
        Assert.Equal(1, Count(@"anim Well (Swing|Splash)"));
        Assert.Equal("Empty", Engine.StateOf(Find("Well").GetComponent<Animator>()));
    }

    [Fact]
    public void J15_AChapterChangeStopsTheTapsPendingSoundAndAnimation()
    {
        StartGame();
        Click("Well");
        // Changing chapter straight after the tap cuts the event short, so only one of its sound
        // or animation lines reaches the trace.
        Click("NextChapterBtn");
        Wait(4f);
        Assert.Equal(1, Count(@"sound Well play|anim Well (Swing|Splash)"));
    }

    [Fact]
    public void J16_TheBushVanishesAndShowsTheHedgehogAndTheRoosterAnimatesAndSounds()
    {
        StartGame();
        // The bush hides its sprite and collider and shows the hedgehog, which becomes tappable in
        // turn.
        Click("Bush");
        Wait(1f);
        Assert.False(Find("Bush").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("Bush").GetComponent<Collider2D>().enabled);
        Assert.True(Find("Hedgehog").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("Hedgehog").GetComponent<Collider2D>().enabled);
        Assert.Contains("sound Bush play", Trace);
        Click("Rooster");
        Assert.Contains("anim Rooster Activate", Trace);
        Assert.Contains("sound Rooster play", Trace);
    }

    [Fact]
    public void J17_ArrowsSpeakOnlyOnceTheStoneIsActiveAndEachStopsTheOneBefore()
    {
        StartGame();
        GoToChapter(6);
        // Before the stone is active, the arrow only plays its tap sound. After 29 seconds the
        // stone reports active, and the same tap adds the arrow's speech.
        Click("Arrow_left");
        Assert.Contains("sound Arrow_left play arrow_tap", Trace);
        Assert.DoesNotContain("Arrow_left_speech", Trace);
        Wait(29f);
        Assert.True(Find("big_stone").GetComponent<BigStone>().isActive);
        Click("Arrow_left");
        Assert.Contains("sound speech play Arrow_left_speech", Trace);
        Click("Arrow_right");
        // Starting the right arrow's speech first stops the speech already playing, so the stop
        // line comes before the new play.
        Assert.True(Trace.IndexOf("sound speech stop") < Trace.IndexOf("sound speech play Arrow_right_speech"));
        Assert.True(Find("Arrow_right").transform.Find("speech").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("Arrow_left").transform.Find("speech").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void J18_ADragMovesTheLayersAtTheirSpeedsWithinTheLimitAndTheySpringBackAfterTheDelay()
    {
        StartGame();
        // A drag of 300 moves Front 1.2, Middle 0.72 and Back 0.36, so the layers move at 1, 0.6
        // and 0.3 of the front's speed.
        Program.Drag(300f);
        Assert.Equal(1.2f, X("Front"), 2);
        Assert.Equal(0.72f, X("Middle"), 2);
        Assert.Equal(0.36f, X("Back"), 2);
        // The layers hold at 0.5 seconds and are back at zero by 2 seconds.
        Wait(0.5f);
        Assert.Equal(1.2f, X("Front"), 2);
        Wait(1.5f);
        Assert.Equal(0f, X("Front"));
        Assert.Equal(0f, X("Back"));

        // A drag of -2000 is clamped: Front stops at -2.5, and Middle at -1.5, which is 0.6 of
        // that.
        Program.Drag(-2000f);
        Assert.Equal(-2.5f, X("Front"), 3);
        Assert.Equal(-1.5f, X("Middle"), 3);
    }

    [Fact]
    public void J18_CloudsDriftAndWrapWhileShownAndTheFireEyesAndMillAnimate()
    {
        StartGame();
        // Cloud1 drifts about one unit per second.
        float start = Find("Cloud1").transform.position.x;
        Wait(1f);
        Assert.Equal(start + 1f, Find("Cloud1").transform.position.x, 1);
        Assert.True(Find("Cloud2").transform.position.x < 0f);
        Assert.Equal("fire2", Engine.StateOf(Find("Fire").GetComponent<Animator>()));
        Assert.Equal("flashlight", Engine.StateOf(Find("Eyes").GetComponent<Animator>()));
        // A negative z angle shows the mill has turned.
        Assert.True(Engine.AnglesOf(Find("Mill").transform).z < 0f);

        // Once chapter 2 is up, Cloud1 no longer moves, so the clouds drift only while their
        // scenery is shown.
        GoToChapter(2);
        float away = Find("Cloud1").transform.position.x;
        Wait(1f);
        Assert.Equal(away, Find("Cloud1").transform.position.x);
    }
}
