/*
 * Chapter 10 has two parts joined by a tap. Part 1 shows Ivan and the firebird, replays the
 * chapter 3 hint sound and waits for a tap on the firebird. Part 2 clears the hint, then brings in
 * two guards with appear sounds, and Ivan plays fear. Part 1 alone sets the chapter type,
 * decorations and start positions, and constructing it also constructs part 2 through
 * WaitForNextScenario.
 */
using System.Collections.Generic;

public class Scenario10_part_1 : AbstractScenario
{
    public Scenario10_part_1()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations08";
        decorationMusic = "baby_song";
        keepPreviousMusic = true;
        delayBeforeStart = 0f;

        // The rope is keyed by the literal "Rope" instead of a shared constant. A duplicate key in
        // this initializer would throw ArgumentException when the constructor runs.
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-0.68f, -1.35f, "Middle")},
            {ZHAR_PTITSA, new ActorsController.ActorPosition(4.394f, 0.52f, "Middle")},
            { "Rope", new ActorsController.ActorPosition(-3.12f, 0.3f, "Back")}
        };
        // The hint sound at 13 leads this 14.5 mark by 1.5, and the arrow, the tap target and the
        // wait all start at it. CanTapActor gets no animation argument here, unlike the calls in
        // chapters 3 and 14.
        var clickStart = 14.5f;
        eventList = new List<AbstractEvent>()
        {
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new PlayAnimation(ZHAR_PTITSA, ANIM_IDLE, 0f),
            new PlayMusic("Chapter_10_01_intro", 1f),
            new PlayAnimation(IVAN, ANIM_HAPPY, 4f),
            new PlayAnimation(IVAN, ANIM_IDLE, 8f),
            new PlayMusic("Chapter_03_02_help_ivan", 13f),

            new SetActorPosition(GUI_ARROW, 2.99f, 2.7f, "Middle", clickStart),
            new PlayAnimation(GUI_ARROW, ANIM_GUI_ARROW_POINT_TO_ANIM, clickStart),
            new CanTapActor(ZHAR_PTITSA, winBorder: clickStart),
            new WaitForNextScenario(ZHAR_PTITSA, new Scenario10_part_2(), clickStart),
        };
    }
}

public class Scenario10_part_2 : AbstractScenario
{
    public Scenario10_part_2()
    {
        delayBeforeStart = 0f;
        var start = 0f;
        var firstGuardSoundTime = 3.7f;
        // With the first guard at 3.7, the second one lands at 4.2, the same time as Ivan's fear,
        // which is scheduled at firstGuardSoundTime + 0.5.
        var secondGuardSoundTime = firstGuardSoundTime + 0.5f;
        // The arrow left over from part 1 is moved back to its default position and emptied at 0.
        // The firebird plays SIMPLE_ACTOR_TAP at 0 and then idles from 0.5.
        eventList = new List<AbstractEvent>() {
            new PlayMusic("Chapter_10_02_catch_ivan", start),
            new SetActorPosition(GUI_ARROW, ActorsController.GetActorDefaultPosition(GUI_ARROW), start),
            new PlayAnimation(GUI_ARROW, ANIM_EMPTY, start),
            new PlayAnimation(ZHAR_PTITSA, SIMPLE_ACTOR_TAP, start),
            new PlayAnimation(ZHAR_PTITSA, ANIM_IDLE, start + 0.5f),

            new SetActorPosition("Guard_asian_1", -2.8f, -0.79f, "Middle", firstGuardSoundTime),
            new PlayAnimation("Guard_asian_1", ANIM_APPEARE, firstGuardSoundTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, firstGuardSoundTime),

            new PlayAnimation(IVAN, ANIM_FEAR, firstGuardSoundTime + 0.5f),

            new SetActorPosition("Guard_asian_2", 1.45f, -0.75f, "Middle", secondGuardSoundTime),
            new PlayAnimation("Guard_asian_2", ANIM_APPEARE, secondGuardSoundTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, secondGuardSoundTime),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 7f),
        };
    }
}
