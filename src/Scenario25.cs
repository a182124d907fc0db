/*
 * Configures the closing chapter with six actors. It uses the DECORATIONS_01_MUSIC constant
 * instead of a literal track name. After the final speech, the events end with ShowFinal on a
 * named window and a show sound, both at finishTime.
 */
using System.Collections.Generic;

public class Scenario25 : AbstractScenario
{
    public Scenario25()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations01";
        decorationMusic = DECORATIONS_01_MUSIC;

        delayBeforeStart = 0;
        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>
        {
            {TSAR, new ActorsController.ActorPosition(-1.74f, -0.5f, "Middle")},
            {IVAN, new ActorsController.ActorPosition(-4.66f, -0.93f, "Middle")},
            {VASILISA, new ActorsController.ActorPosition(-6.5f, -0.55f, "Middle")},
            {WOLF, new ActorsController.ActorPosition(2.81f, -1.11f, "Middle")},
            {ZHAR_PTITSA, new ActorsController.ActorPosition(6.56f, 2.9f, "Middle")},
            {HORSE, new ActorsController.ActorPosition(6.57f, 0.68f, "Middle")},
        };

        string finalWindow = "FinalWindow";
        // 20.5 + 2.5 gives 23, after the final track entry at 18.5 (12.5 + 6).
        const float finishTime = 20.5f + 2.5f;

        eventList = new List<AbstractEvent>
        {
            new PlayMusic("Chapter_25_01_intro"),
            new PlayAnimation(TSAR, ANIM_IDLE),
            new PlayAnimation(IVAN, ANIM_IDLE),
            new PlayAnimation(VASILISA, ANIM_IDLE),
            new PlayAnimation(WOLF, ANIM_IDLE),
            new PlayAnimation(ZHAR_PTITSA, ANIM_IDLE),
            new PlayAnimation(HORSE, ANIM_IDLE),

            new PlayAnimation(IVAN, ANIM_FINGER_UP, 7),
            new PlayAnimation(VASILISA, ANIM_HAPPY, 7),
            new PlayAnimation(IVAN, ANIM_IDLE, 7 + 4),

            new PlayAnimation(TSAR, ANIM_FINGER_UP, 7 + 5f),
            new PlayAnimation(IVAN, ANIM_HAPPY, 7 + 5f + 5.5f),

            new PlayMusic("Chapter_25_02_final", 12.5f + 6),

            new ShowFinal(finalWindow, ANIM_APPEARE, 0, 3.43f, null, finishTime),
            new PlayMusic("final_window_show", finishTime),
        };
    }
}
