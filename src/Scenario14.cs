/*
 * Chapter 14 has two parts joined by a tap on the horse. Part 1 plays the intro, points the arrow
 * at the horse and waits for the tap. Part 2 plays the tap animation and clears the arrow, then
 * two guards appear left and right with sounds, and Ivan plays fear. Constructing part 1 also
 * constructs part 2 through WaitForNextScenario.
 */
using System.Collections.Generic;

public class Scenario14_part_1 : AbstractScenario
{
    public Scenario14_part_1()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations12";
        decorationMusic = "Sylvan Waltz(cut)";
        keepPreviousMusic = true;

        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-2.86f, -1.65f, "Middle")},
            {HORSE, new ActorsController.ActorPosition(2.91f, 0f, "Middle")},
        };

        // clickStart is 12.6. The get-horse sound, the arrow, the tap target and the wait all
        // start at it, 2.6 after Ivan returns to idle at 10.
        var clickStart = 12f + 0.6f;
        // The arrow here is placed on the Front layer, while the other hint arrows in these
        // scenarios use Middle. CanTapActor is listed before the arrow animation but shares its
        // time.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_14_01_intro", 0f),
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new PlayAnimation(HORSE, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_HAPPY, 6.2f),
            new PlayAnimation(IVAN, ANIM_IDLE, 10f),
            new PlayMusic("Chapter_14_02_get_horse", clickStart),

            new SetActorPosition(GUI_ARROW, 0.03f, 2.67f, "Front", clickStart),
            new CanTapActor(HORSE, ANIM_EMPTY, winBorder: clickStart),
            new PlayAnimation(GUI_ARROW, ANIM_GUI_ARROW_POINT_TO_ANIM, clickStart),
            new WaitForNextScenario(HORSE, new Scenario14_part_2(), clickStart),
        };
    }
}

public class Scenario14_part_2 : AbstractScenario
{
    public Scenario14_part_2()
    {
        delayBeforeStart = 0f;
        var start = 0f;
        var leftGuardSoundTime = 3f;
        // With the left guard at 3, the right guard lands at 3.5, the same time as Ivan's fear at
        // leftGuardSoundTime + 0.5. The next-chapter button follows at 7.3.
        var rightGuardSoundTime = leftGuardSoundTime + 0.5f;
        var guardLeftName = "Guard_europe_left";
        var guardRightName = "Guard_europe_right";
        // The two guards use different appear animations, Appeare_left and Appeareright, and
        // different x positions: -0.48 on the left and -5.03 on the right.
        eventList = new List<AbstractEvent>() {
            new PlayAnimation(HORSE, SIMPLE_ACTOR_TAP, start),
            new PlayMusic("Chapter_14_03_catch_ivan", start),
            new SetActorPosition(GUI_ARROW, ActorsController.GetActorDefaultPosition(GUI_ARROW), start),
            new PlayAnimation(GUI_ARROW, ANIM_EMPTY, start),

            new SetActorPosition(guardLeftName, -0.48f, 0f, "Middle", leftGuardSoundTime),
            new PlayAnimation(guardLeftName, "Appeare_left", leftGuardSoundTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, leftGuardSoundTime),

            new PlayAnimation(IVAN, ANIM_FEAR, leftGuardSoundTime + 0.5f),

            new SetActorPosition(guardRightName, -5.03f, 0f, "Middle", rightGuardSoundTime),
            new PlayAnimation(guardRightName, "Appeareright", rightGuardSoundTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, rightGuardSoundTime),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 7.3f),
        };
    }
}
