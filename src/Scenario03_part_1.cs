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

		actorsStartPositions = new SortedDictionary<string, ActorsController.ActorPosition> {
			{ IVAN, new ActorsController.ActorPosition (-3.94f, -1.38f, "Middle") }
		};

		//время
		float firstAnimEnd = 17;
		float zharPtitsaAppeare = 25;

		// At 25 the arrow appears, the bird becomes tappable with the Hide tap animation, and the
		// bird is set to start part 2.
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
