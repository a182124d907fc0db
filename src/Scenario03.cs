/*
 * Chapter 3 is split into three scenarios chained by taps: part 1 plays the night intro and waits
 * for a tap on the firebird, part 2 drops a feather and waits for a tap on it, and part 3 clears
 * the scene and shows the next-chapter button. Each constructor fills eventList with events
 * stamped with a start time. Each WaitForNextScenario event is handed the next part as an object,
 * so constructing part 1 also constructs part 2 and, through it, part 3. Only part 1 sets the
 * chapter type, decorations, music and start positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scenario03_part_1 : AbstractScenario
{
	//имена
	public const string DECORATIN_03_NAME = "Decorations03";
	public Scenario03_part_1 ()
	{
		scenatioType = AbstractScenario.Type.Chapter;
		decorationsName = DECORATIN_03_NAME;
		decorationMusic = "forest_night";

		// Only Ivan has a start position; the firebird is put on stage later by a SetActorPosition
		// event at firstAnimEnd (17).
		actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition> {
			{ IVAN, new ActorsController.ActorPosition (-3.94f, -1.38f, "Middle") }
		};

		//время
		float firstAnimEnd = 17;
		// The hint sound is scheduled 2 before this mark (25 - 2 = 23), and the arrow, the tap
		// target and the wait for part 2 all start exactly at it.
		float zharPtitsaAppeare = 25;

		// The firebird appears at 17 and goes idle at firstAnimEnd + 1 = 18, after Ivan's intro
		// animations have returned him to idle at 12.
		eventList = new List<AbstractEvent> {
			//игрок засматривается
			new PlayMusic ("Chapter_03_01_intro", 0),
			new PlayAnimation (IVAN, AbstractScenario.ANIM_IDLE, 0),
			new PlayAnimation (IVAN, AbstractScenario.ANIM_SAD, 4.3f),
			new PlayAnimation (IVAN, "Want_to_sleep", 6),
			new PlayAnimation (IVAN, AbstractScenario.ANIM_FINGER_UP, 9),
			new PlayAnimation (IVAN, AbstractScenario.ANIM_IDLE, 12),
			//день переходит в ночь
			new PlayAnimation (ACTOR_DECORATION_03_BACK, "Day_light", 12),
			//на сцене ивана появляется жар птица
			new SetActorPosition (ZHAR_PTITSA, 2.02f, -0.93f, "Middle", firstAnimEnd),
			new PlayAnimation (ZHAR_PTITSA, AbstractScenario.ANIM_APPEARE, firstAnimEnd),
			new PlayAnimation (IVAN, AbstractScenario.ANIM_FEAR, firstAnimEnd),
			new PlayAnimation (ZHAR_PTITSA, AbstractScenario.ANIM_IDLE, firstAnimEnd + 1),
			//звук подскажи ивану
			new PlayMusic ("Chapter_03_02_help_ivan", zharPtitsaAppeare - 2),
			//отображение подсказки
			new SetActorPosition (AbstractScenario.GUI_ARROW, 0.9f, 1.21f, "Middle", zharPtitsaAppeare),
			new PlayAnimation (AbstractScenario.GUI_ARROW, AbstractScenario.ANIM_GUI_ARROW_POINT_TO_ANIM, zharPtitsaAppeare),
			new CanTapActor (ZHAR_PTITSA, HIDE, null, zharPtitsaAppeare),
			new WaitForNextScenario (ZHAR_PTITSA, new Scenario03_part_2 (), zharPtitsaAppeare),
		};

	}
}

/// <summary>
/// Second part of chapter 3, started by a tap on the firebird. It plays the falling feather, then
/// waits for a tap on the feather to move on to part 3.
/// </summary>
public class Scenario03_part_2 : AbstractScenario
{
    public Scenario03_part_2()
    {
        delayBeforeStart = 0f;
        var start = 0f;
        // winBorder works out to 8. The take-feather sound at 1 + 5.8 = 6.8 comes just before it,
        // and the wait for part 3 starts half a unit later, at 8.5.
        var winBorder = start + 8f;

        // These first entries undo part 1's hint at time 0: the arrow goes back to its default
        // position with an empty animation, and the firebird plays HIDE.
        eventList = new List<AbstractEvent>() {
            new PlayAnimation(IVAN, ANIM_IDLE, start),
            new SetActorPosition(GUI_ARROW, ActorsController.GetActorDefaultPosition(GUI_ARROW), start),
            new PlayAnimation(GUI_ARROW, ANIM_EMPTY, start),
            new PlayAnimation(ZHAR_PTITSA, HIDE, start),
            new PlayMusic("Chapter_03_03_not_catch", 0.5f),

            new SetActorPosition(FEATHER, 2.02f, -0.93f, "Middle", 0.5f),
            new MoveActor(FEATHER, new Vector2(2.02f, -2.28f), 0.6f, 1f),
            new PlayAnimation(FEATHER, "Fly_down", 1),
            new PlayMusic("Chapter_03_04_take_feather", 1f + 5.8f),

            new SetActorPosition(GUI_ARROW, 2.25f, -1.59f, "Middle", winBorder),
            new PlayAnimation(GUI_ARROW, ANIM_GUI_ARROW_POINT_TO_ANIM, winBorder),
            new CanTapActor(FEATHER, HIDE, winBorder: winBorder),
            new WaitForNextScenario(FEATHER, new Scenario03_part_3(), winBorder + 0.5f)
        };
    }
}

public class Scenario03_part_3 : AbstractScenario
{
    public Scenario03_part_3()
    {
        delayBeforeStart = 0f;

        // The feather starts Disappeare at 0 and is only moved back to its default position at 1.
        // The background and the feather switch to ANIM_EMPTY at 1 and 1.1, and the next-chapter
        // button follows at 1.2.
        eventList = new List<AbstractEvent>() {
            new SetActorPosition(GUI_ARROW, ActorsController.GetActorDefaultPosition(GUI_ARROW), 0f),
            new PlayAnimation(GUI_ARROW, ANIM_EMPTY, 0f),

            new PlayAnimation(FEATHER, "Disappeare", 0),
            new SetActorPosition(FEATHER, ActorsController.GetActorDefaultPosition(FEATHER), 1f),
            new PlayAnimation(ACTOR_DECORATION_03_BACK, ANIM_EMPTY, 1f),
            new PlayAnimation(FEATHER, ANIM_EMPTY, 1.1f),

            new PlayAnimation(NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 1.2f),
        };
    }
}
