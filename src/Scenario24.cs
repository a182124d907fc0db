/*
 * Configures a chapter with four actors. Every actor starts idle while the intro plays. King
 * Dolmat then goes through happy, finger-up and idle, and the button follows.
 */
using System.Collections.Generic;

public class Scenario24 : AbstractScenario
{
    public Scenario24()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations08";
        decorationMusic = "baby_song";

        delayBeforeStart = 0;
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>
        {
            {IVAN, new ActorsController.ActorPosition(-4.7f, -1.28f, "Middle")},
            {KING_DOLMAT, new ActorsController.ActorPosition(-2.37f, -1.723f, "Middle")},
            {HORSE_WOLF, new ActorsController.ActorPosition(0.89f, 0.25f, "Middle")},
            {ZHAR_PTITSA, new ActorsController.ActorPosition(4.394f, 0.422f, "Middle")},
        };

        eventList = new List<AbstractEvent>
        {
            new PlayMusic("Chapter_24_01_intro"),

            new PlayAnimation(IVAN, ANIM_IDLE),
            new PlayAnimation(ZHAR_PTITSA, ANIM_IDLE),
            new PlayAnimation(KING_DOLMAT, ANIM_IDLE),
            new PlayAnimation(HORSE_WOLF, ANIM_IDLE),

            new PlayAnimation(KING_DOLMAT, ANIM_HAPPY, 4),
            new PlayAnimation(KING_DOLMAT, ANIM_FINGER_UP, 8),
            new PlayAnimation(KING_DOLMAT, ANIM_IDLE, 11),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 11 + 1),
        };
    }
}
