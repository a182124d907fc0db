/*
 * Chapter 6 is one scene in which Ivan alone goes through idle, sad, think, finger-up and idle
 * again. At 26.5 the big_stone object is activated and the next-chapter button appears.
 */
using System.Collections.Generic;

public class Scenario06 : AbstractScenario
{
    public Scenario06()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations04";
        decorationMusic = "forest_1";
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>() {
            {IVAN, new ActorsController.ActorPosition(-4.26f, -1.5f, "Middle")},
        };
        // Three entries share the last time of 26.5: Ivan returns to idle, ActivateObj runs for
        // big_stone, and the button appears.
        eventList = new List<AbstractEvent>()
        {
            new PlayMusic("Chapter_06_01_intro", 0f),
            new PlayAnimation(IVAN, ANIM_IDLE, 0f),
            new PlayAnimation(IVAN, ANIM_SAD, 17f),
            new PlayAnimation(IVAN, ANIM_THINK, 21f),
            new PlayAnimation(IVAN, ANIM_FINGER_UP, 23f),
            new PlayAnimation(IVAN, ANIM_IDLE, 26.5f),

            new ActivateObj("big_stone", 26.5f),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 26.5f),
        };
    }
}
