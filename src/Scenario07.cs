/*
 * Chapter 7 is a dialogue between Ivan and the wolf on Decorations05, keeping the previous music
 * and starting after a 0.5 delay. The wolf has no start position and is placed by an event at 5.3,
 * together with the appear sound. The scene ends with the next-chapter button at 54.
 */
using System.Collections.Generic;

public class Scenario07 : AbstractScenario
{
    public Scenario07()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations05";
        decorationMusic = "forest_1";
        keepPreviousMusic = true;
        delayBeforeStart = 0.5f;
        // The owl is placed on the Back layer but gets no event in this scenario.
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-2.11f, -1.31f, "Middle")},
            {OWL, new ActorsController.ActorPosition(6.7f, 3.211f, "Back")}
        };
        // The list is not sorted by time: the wolf balloon at 13.5 is listed after Ivan's idle at
        // 14, and Ivan's 31 balloon shares its time with the wolf's return to idle.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_07_01_intro", 0f),
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new SetActorPosition(WOLF, 2.96f, -1.4f, "Middle", 5.3f),
            new PlayMusic(SOUND_ACTOR_APPEARE, 5.3f),
            new PlayAnimation(WOLF, ANIM_ANGRY, 7f),
            new PlayAnimation(IVAN, ANIM_FEAR, 7.5f),
            new PlayAnimation(WOLF, ANIM_IDLE, 12f),
            new PlayAnimation(IVAN, ANIM_IDLE, 14f),
            new PlayAnimation(WOLF, "Baloon_horse", 13.5f),
            new PlayAnimation(IVAN, ANIM_HAPPY, 17.5f),
            new PlayAnimation(WOLF, ANIM_IDLE, 18f),
            new PlayAnimation(IVAN, ANIM_SAD, 19.5f),
            new PlayAnimation(IVAN, ANIM_THINK, 23f),
            new PlayAnimation(IVAN, ANIM_IDLE, 26f),
            new PlayAnimation(WOLF, ANIM_TALK, 27f),
            new PlayAnimation(WOLF, ANIM_IDLE, 31f),
            new PlayAnimation(IVAN, IVAN_BALOON_ZHAR_PTICA, 31f),
            new PlayAnimation(IVAN, "Boloon_apples_thief", 34f),
            new PlayAnimation(IVAN, ANIM_HAPPY, 39.6f),
            new PlayAnimation(IVAN, ANIM_IDLE, 42f),
            new PlayAnimation(WOLF, ANIM_TALK, 42.5f),
            new PlayAnimation(WOLF, ANIM_IDLE, 53.5f),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 54f),
        };
    }
}
