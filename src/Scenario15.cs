/*
 * Chapter 15 shows the captured Ivan before King Eremey. The king asks through balloons, Ivan
 * answers with caught-talk animations about Eremey and the horse, and the king's Vasilisa balloon
 * leads to the next-chapter button at 71.2.
 */
using System.Collections.Generic;

public class Scenario15 : AbstractScenario
{
    public Scenario15()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations13";
        decorationMusic = "Sylvan Waltz(cut)";
        keepPreviousMusic = true;
        delayBeforeStart = 0f;
        // Ivan starts in the caught pose through IVAN_CATHED at 0, not through the start position
        // itself.
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-3.44f, -0.85f, "Middle")},
            {KING_EREMEY, new ActorsController.ActorPosition(3.24f, 0.62f, "Middle")}
        };

        // Ivan alternates between the generic caught talk and topic animations at 14.5, 21, 31 and
        // 37, then returns to the caught pose at 40, 1 before the king's finger-up at 41.
        eventList = new List<AbstractEvent>()
        {
            new PlayAnimation(IVAN, IVAN_CATHED, 0f),
            new PlayAnimation(KING_EREMEY, ANIM_IDLE, 0f),
            new PlayMusic("Chapter_15_01_intro", 0f),
            new PlayAnimation(KING_EREMEY, ANIM_ANGRY, 4.5f),
            new PlayAnimation(KING_EREMEY, "Baloon_question", 6.6f),
            new PlayAnimation(KING_EREMEY, ANIM_IDLE, 14f),

            new PlayAnimation(IVAN, IVAN_CATHED_TALK, 14.5f),
            new PlayAnimation(IVAN, "Cathed_talk_eremey", 21f),
            new PlayAnimation(IVAN, IVAN_CATHED_TALK, 31f),
            new PlayAnimation(IVAN, "Cathed_talk_horse", 37f),
            new PlayAnimation(IVAN, IVAN_CATHED, 40f),

            new PlayAnimation(KING_EREMEY, ANIM_FINGER_UP, 41f),
            new PlayAnimation(KING_EREMEY, "Baloon_vasilisa", 50f),

            new PlayAnimation(KING_EREMEY, ANIM_IDLE, 64f),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 71.2f),
        };
    }
}
