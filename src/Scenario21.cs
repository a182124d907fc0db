/*
 * Configures a chapter with three actors in place. The intro track comes at 1, followed by King
 * Eremey's reaction sequence and the next-chapter button.
 */
using System.Collections.Generic;

public class Scenario21 : AbstractScenario
{
    public Scenario21()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations13";
        decorationMusic = "Sylvan Waltz(cut)";
        delayBeforeStart = 0;
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>
        {
            {IVAN, new ActorsController.ActorPosition(-0.88f, -0.88f, "Middle")},
            {KING_EREMEY, new ActorsController.ActorPosition(3.24f, 0.62f, "Middle")},
            {VASILISA_WOLF, new ActorsController.ActorPosition(0.72f, -0.468f, "Middle")},
        };

        // With finishTime at 17, the king returns to idle at 14 and the next-chapter button
        // appears at 18.5.
        const float finishTime = 17;

        eventList = new List<AbstractEvent>
        {
            new PlayAnimation(IVAN, ANIM_IDLE),
            new PlayAnimation(VASILISA_WOLF, ANIM_IDLE),
            new PlayMusic("Chapter_21_01_intro", 1),

            new PlayAnimation(KING_EREMEY, ANIM_HAPPY, 1 + 4.5f),
            new PlayAnimation(KING_EREMEY, ANIM_FINGER_UP, 1 + 4.5f + 3),
            new PlayAnimation(KING_EREMEY, "Baloon_horse", 1 + 4.5f + 3 + 1.5f),
            new PlayAnimation(KING_EREMEY, ANIM_IDLE, finishTime - 3),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, finishTime + 1 + 0.5f),
        };
    }
}
