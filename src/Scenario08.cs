/*
 * Chapter 8 is a short scene with Ivan and the wolf. Ivan thinks, shows the rope balloon and
 * returns to idle at 9.7, and the next-chapter button follows at 10.5.
 */
using System.Collections.Generic;

public class Scenario08 : AbstractScenario
{
    public Scenario08()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations06";
        decorationMusic = "baby_song";
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-3.81f, -1.43f, "Middle")},
            {WOLF, new ActorsController.ActorPosition(-0.4f, -1.61f, "Middle")},
        };
        // Each of Ivan's animations starts at a later time than the one before it: 0, 4, 7 and
        // then 9.7.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_08_01_intro", 0f),
            new PlayAnimation(WOLF, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_THINK, 4f),
            new PlayAnimation(IVAN, "Boloon_rope", 7f),
            new PlayAnimation(IVAN, ANIM_IDLE, 9.7f),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 10.5f),
        };
    }
}
