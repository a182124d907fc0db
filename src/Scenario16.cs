/*
 * Chapter 16 opens on the unhappy Ivan and wolf, then brings Kaschey on stage at a fixed mark with
 * an appear sound. After that, reactions alternate between Ivan, the wolf and Kaschey until the
 * next-chapter button. Kaschey has no start position; he is placed by an event.
 */
using System.Collections.Generic;

public class Scenario16 : AbstractScenario
{
    public Scenario16()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations14";
        decorationMusic = "The Forgotten Forest";
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-1.23f, -1.23f, "Middle")},
            {WOLF, new ActorsController.ActorPosition(-5.13f, -1.42f, "Middle")},
        };
        delayBeforeStart = 0f;
        var kascheyName = "Kaschey";
        // Everything after the intro is timed from start = 24. The show music starts at 23.5,
        // Kaschey appears at 24 and idles at 25, he is angry at 30 and 40.5, and he idles at 35
        // and 48. The button at 47.2 therefore comes before his last idle.
        var start = 24f;
        // Ivan's early reactions are offsets from 16: fear at 16, sad at 17.5, think at 19 and not
        // happy at 22, all before Kaschey's music at 23.5.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_16_01_intro", 0f),
            new PlayAnimation(WOLF, NOT_HAPPY, 0f),
            new PlayAnimation(IVAN, NOT_HAPPY, 0f),
            new PlayAnimation(IVAN, ANIM_FEAR, 16f),
            new PlayAnimation(IVAN, ANIM_SAD, 16f + 1.5f),
            new PlayAnimation(IVAN, ANIM_THINK, 16f + 3f),
            new PlayAnimation(IVAN, NOT_HAPPY, 16f + 6f),

            new PlayMusic("Chapter_16_02_kaschey_show",  start - 0.5f),
            new SetActorPosition(kascheyName, 2.3f, 0.31f, "Middle", start),
            new PlayMusic(SOUND_ACTOR_APPEARE, start),
            new PlayAnimation(kascheyName, ANIM_APPEARE, start),
            new PlayAnimation(kascheyName, ANIM_IDLE, start + 1f),

            new PlayAnimation(IVAN, ANIM_FEAR, start + 1f),
            new PlayAnimation(WOLF, "Angry_r", start + 1f),

            new PlayAnimation(IVAN, NOT_HAPPY, start + 5f),
            new PlayAnimation(WOLF, NOT_HAPPY, start + 5f),
            new PlayAnimation(kascheyName, ANIM_ANGRY, start + 6f),
            new PlayAnimation(kascheyName, ANIM_IDLE, start + 11f),

            new PlayAnimation(IVAN, ANIM_FINGER_UP, start + 11f),
            new PlayAnimation(IVAN, NOT_HAPPY, start + 11f + 4.5f),
            new PlayAnimation(kascheyName, ANIM_ANGRY, start + 11f + 5.5f),
            new PlayAnimation(kascheyName, ANIM_IDLE, start + 24f),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 47.2f),
        };
    }
}
