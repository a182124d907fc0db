/*
 * Chapter 12 is a short scene with Ivan and the wolf. Ivan thinks, turns sad, shows the key
 * balloon and returns to idle at 11, and the next-chapter button follows at 12.
 */
using System.Collections.Generic;

public class Scenario12 : AbstractScenario
{
    public Scenario12()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations10";
        decorationMusic = "Sylvan Waltz(cut)";
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-4.55f, -1.57f, "Middle")},
            {WOLF, new ActorsController.ActorPosition(-2.09f, -1.72f, "Middle")},
        };
        // Ivan's animations step forward at 0, 4, 7, 9 and 11, and the button comes 1 after the
        // last of them.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_12_01_intro", 0f),
            new PlayAnimation(WOLF, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_THINK, 4f),
            new PlayAnimation(IVAN, ANIM_SAD, 7f),
            new PlayAnimation(IVAN, "Boloon_key", 9f),
            new PlayAnimation(IVAN, ANIM_IDLE, 11f),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 12f),
        };
    }
}
