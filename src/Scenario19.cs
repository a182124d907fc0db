/*
 * Stages a chapter in two parts. Part one sets up four actors and plays their dialogue animations.
 * It then enables tapping the wolf and passes a fresh Scenario19_part_2 instance to
 * WaitForNextScenario. Part two sets only delayBeforeStart and its events, with no decorations,
 * music or start positions of its own. It hides the wolf, clears the arrow and brings in the
 * Vasilisa-wolf actor.
 */
using System.Collections.Generic;

public class Scenario19_part_1 : AbstractScenario
{
    public Scenario19_part_1()
    {
        scenatioType = Type.Chapter;
        decorationsName = "Decorations05";
        decorationMusic = "forest_1";

        actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition>
        {
            {IVAN, new ActorsController.ActorPosition(-3.59f, -1.26f, "Middle")},
            {WOLF, new ActorsController.ActorPosition(3.84f, -1.41f, "Middle")},
            {VASILISA, new ActorsController.ActorPosition(-1.29f, -1.02f, "Middle")},
            {OWL, new ActorsController.ActorPosition(-4.89f, 3.169f, "Back")},
        };

        // 43 + 4 gives 47. The arrow constant reuses it, so the arrow, the tap permission and the
        // hand-off to part two all get the same value.
        const float finishTime = 43 + 4;
        const float arrowAppearTime = finishTime;

        // Sums such as 6 + 1.5f keep each step tied to the base value of its group. Ivan's
        // thinking sequence lands on 6, 7.5, 9 and 11.
        eventList = new List<AbstractEvent>
        {
            new PlayMusic("Chapter_19_01_intro"),
            new PlayAnimation(IVAN, ANIM_IDLE),
            new PlayAnimation(WOLF, ANIM_IDLE),
            new PlayAnimation(VASILISA, ANIM_IDLE),

            new PlayAnimation(IVAN, ANIM_THINK, 6),
            new PlayAnimation(IVAN, IVAN_BALOON_ZHAR_PTICA, 6 + 1.5f),
            new PlayAnimation(IVAN, IVAN_BALOON_WOLF, 6 + 3),
            new PlayAnimation(IVAN,ANIM_IDLE, 6 + 5),

            new PlayAnimation(VASILISA, ANIM_HAPPY, 11),
            new PlayAnimation(VASILISA, ANIM_SAD, 11 + 3.5f),
            new PlayAnimation(VASILISA, ANIM_HAPPY, 11),
            new PlayAnimation(IVAN, ANIM_SAD, 11 + 11),
            new PlayAnimation(IVAN, "Baloon_heart", 23.5f),
            
            new PlayAnimation(IVAN, ANIM_IDLE, 27),
            new PlayAnimation(VASILISA, ANIM_IDLE, 6 + 27),
            new PlayAnimation(WOLF, ANIM_TALK, 33),
            new PlayAnimation(WOLF, ANIM_IDLE, 33 + 12),
            new PlayMusic("Chapter_19_02_wolf_to_vasilisa", 45),
            new SetActorPosition(GUI_ARROW, 2.19f, 0.39f, "Front", arrowAppearTime),
            new PlayAnimation(GUI_ARROW, ANIM_GUI_ARROW_POINT_TO_ANIM, arrowAppearTime),
            new CanTapActor(WOLF, ANIM_EMPTY, null, arrowAppearTime),
            new WaitForNextScenario(WOLF, new Scenario19_part_2(), arrowAppearTime),
        };
    }
}

public class Scenario19_part_2 : AbstractScenario
{
    public Scenario19_part_2()
    {
        delayBeforeStart = 0;

        // At value 0, the wolf hides and the arrow is put back at its default position with an
        // empty animation.
        const float wolfHideTime = 0;
        // The replacement actor follows 0.3 later, and its idle comes at 0.8. The wolf's own
        // position is reset at 1, after it is already hidden.
        const float actorAppearTime = wolfHideTime + 0.3f;

        eventList = new List<AbstractEvent>
        {
            new PlayAnimation(WOLF, HIDE, wolfHideTime),
            new SetActorPosition(GUI_ARROW, ActorsController.GetActorDefaultPosition(GUI_ARROW), wolfHideTime),
            new PlayAnimation(GUI_ARROW, ANIM_EMPTY, wolfHideTime),
            new SetActorPosition(VASILISA_WOLF, 3.33f, -0.95f, "Middle", actorAppearTime),
            new PlayMusic(SOUND_ACTOR_APPEARE, actorAppearTime),
            new PlayAnimation(VASILISA_WOLF, ANIM_APPEARE, actorAppearTime),
            new PlayAnimation(VASILISA_WOLF, ANIM_IDLE, actorAppearTime + 0.5f),
            new SetActorPosition(WOLF, ActorsController.GetActorDefaultPosition(WOLF), 1),
            new PlayMusic("Chapter_19_03_wolf_to_vasilisa", 1.2f),
            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 7),
        };
    }
}
