/*
 * Stages a chapter in two parts. Part one places Ivan, the horse and Vasilisa, who uses a custom
 * idle animation. It then brings the wolf in, points the arrow at it and enables tapping it.
 * Tapping hands off to a new Scenario22_part_2. That part swaps the wolf for the horse-wolf actor
 * and ends with the next-chapter button.
 */
using System.Collections.Generic;

public class Scenario22_part_1 : AbstractScenario
{
    public Scenario22_part_1()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations05";
        decorationMusic = "forest_1";

        delayBeforeStart = 0;

        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>
        {
            {IVAN, new ActorsController.ActorPosition(-5.22f, -1.48f, "Middle")},
            {HORSE, new ActorsController.ActorPosition(4.96f, -0.04f, "Middle")},
            {VASILISA, new ActorsController.ActorPosition(5.33f, 1.69f, "Middle")},
        };

        // Shared by the wolf's position and the appearance sound. Its talk animation follows at 8,
        // and its idle comes half a second after it appears, at 6.5.
        const float wolfAppeareTime = 6;
        // Its dialogue track starts one unit earlier, at 19.2, and the arrow, tap permission and
        // hand-off all use 20.2.
        const float arrowAppearTime = 20.2f;

        eventList = new List<AbstractEvent>
        {
            new PlayMusic("Chapter_22_01_intro"),

            new PlayAnimation(IVAN, ANIM_IDLE),
            new PlayAnimation(HORSE, ANIM_IDLE),
            new PlayAnimation(VASILISA, "Idle_on_horse"),

            new SetActorPosition(WOLF, -0.72f, -1.47f, "Middle", wolfAppeareTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, wolfAppeareTime),

            new PlayAnimation(WOLF, ANIM_IDLE, 6.5f),
            new PlayAnimation(WOLF, ANIM_TALK, wolfAppeareTime + 2),
            new PlayAnimation(WOLF, ANIM_IDLE, 18),

            new PlayMusic("Chapter_22_02_wolf_to_horse", arrowAppearTime - 1),
            new SetActorPosition(GUI_ARROW, -2.48f, 0.53f, "Front", arrowAppearTime),
            new PlayAnimation(GUI_ARROW, ANIM_GUI_ARROW_POINT_TO_ANIM, arrowAppearTime),
            new SetActorPosition(GUI_ARROW, -1.95f, 0.3f, "Front", arrowAppearTime),
            new PlayAnimation(GUI_ARROW, ANIM_GUI_ARROW_POINT_TO_ANIM, arrowAppearTime),
            new CanTapActor(WOLF, ANIM_EMPTY, null, arrowAppearTime),
            new WaitForNextScenario(WOLF, new Scenario22_part_2(), arrowAppearTime),
        };
    }
}

/// <summary>
/// Sets only delayBeforeStart and events, so decorations, music and actor positions are left as
/// they were.
/// </summary>
public class Scenario22_part_2 : AbstractScenario
{
    public Scenario22_part_2()
    {
        delayBeforeStart = 0;

        // The wolf hides and the arrow is cleared at 0. The horse-wolf actor appears at 0.25 and
        // goes idle at 0.75. The wolf is moved back to its default position at 1, and the button
        // shows at 4.8.
        const float wolfHideTime = 0;
        const float wolfHorseAppearTime = wolfHideTime + 0.25f;

        eventList = new List<AbstractEvent>
        {
            new PlayAnimation(WOLF, HIDE, wolfHideTime),
            new SetActorPosition(GUI_ARROW, ActorsController.GetActorDefaultPosition(GUI_ARROW), wolfHideTime),
            new PlayAnimation(GUI_ARROW, ANIM_EMPTY, wolfHideTime),

            new SetActorPosition(HORSE_WOLF, -1.47f, 0f, "Middle", wolfHorseAppearTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, wolfHorseAppearTime),
            new PlayAnimation(HORSE_WOLF, ANIM_APPEARE, wolfHorseAppearTime),
            new PlayAnimation(HORSE_WOLF, ANIM_IDLE, wolfHorseAppearTime + 0.5f),
            new SetActorPosition(WOLF, ActorsController.GetActorDefaultPosition(WOLF), 1),
            new PlayMusic("Chapter_22_03_wolf_to_horse", 1.2f),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 4.8f),
        };
    }
}
