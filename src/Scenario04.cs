/*
 * Chapter 4 is a single scene with no tap step. The tsar and his three sons start on
 * Decorations01, and a fixed timeline of music and animations ends with the next-chapter button at
 * 26.5.
 */
using System.Collections.Generic;

public class Scenario04 : AbstractScenario
{
    public Scenario04()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations01";
        decorationMusic = DECORATIONS_01_MUSIC;
        delayBeforeStart = 0f;
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {TSAR, new ActorsController.ActorPosition(-1.74f, -0.5f, "Middle")},
            {VASILIY, new ActorsController.ActorPosition(5.31f, -0.12f, "Middle")},
            {AFONASIY, new ActorsController.ActorPosition(2.03f, -0.56f, "Middle")},
            {IVAN, new ActorsController.ActorPosition(-4.56f, -0.92f, "Middle")}
        };
        // The FEATHER constant is passed here as the tsar's animation name, not as an actor. It is
        // played at 0 and again at 19, after the firebird balloon at 12.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_04_01_intro", 0f),
            new PlayAnimation(TSAR, FEATHER, 0f),
            new PlayAnimation(VASILIY, ANIM_IDLE, 0f),
            new PlayAnimation(AFONASIY, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new PlayAnimation(TSAR, "Baloon_zhar_ptica", 12f),
            new PlayAnimation(AFONASIY, ANIM_HAPPY, 18f),
            new PlayAnimation(VASILIY, ANIM_HAPPY, 18f),
            new PlayAnimation(TSAR, FEATHER, 19f),
            new PlayMusic("Chapter_04_02_help_ivan", 25f),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 26.5f),
        };
    }
}
