/*
 * Configures a chapter scene entirely in the constructor by setting inherited fields: the
 * decoration and music names, Ivan's start position, and an ordered list of events built from the
 * shared actor and animation constants.
 */
using System.Collections.Generic;

public class Scenario18 : AbstractScenario
{
    public Scenario18()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations14";
        decorationMusic = "The Forgotten Forest";
        keepPreviousMusic = true;
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>
        {
            {IVAN, new ActorsController.ActorPosition(2.22f, -1.16f, "Middle")},
        };

        // One constant feeds Vasilisa's position, her appearance animation and the appearance
        // sound, so the three stay aligned. Her happy animation uses it plus 1 (7.6) and Ivan's
        // uses it plus 2 (8.6).
        const float vasilisaAppereTime = 6.6f;
        eventList = new List<AbstractEvent>
        {
            new PlayMusic("Chapter_18_01_intro"),
            new PlayAnimation(IVAN, ANIM_IDLE),

            new PlayAnimation("Grid_Gate", "Open", 4),

            new SetActorPosition(VASILISA, 4.96f, -0.82f, "Middle", vasilisaAppereTime),
            new PlayAnimation(VASILISA, ANIM_APPEARE, vasilisaAppereTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, vasilisaAppereTime),
            new PlayAnimation(VASILISA, ANIM_HAPPY, vasilisaAppereTime + 1),
            new PlayAnimation(IVAN, ANIM_HAPPY, vasilisaAppereTime + 2),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 13.1f + 0.2f),
        };
    }
}
