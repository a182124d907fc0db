/*
 * First chapter on the Decorations01 set. The intro track starts at 0, then four actors appear in
 * turn: each is placed on the Middle layer, plays Appeare with the appear sound, and switches to
 * Idle one second later. Next the Tsar plays Apples_thief, Vasiliy and Afonasiy play No, Ivan
 * raises a finger, and the next chapter button animates at 58 seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scenario01 : AbstractScenario
{
	public Scenario01 ()
	{
		scenatioType = AbstractScenario.Type.Chapter;
		decorationsName = "Decorations01";
		decorationMusic = DECORATIONS_01_MUSIC;

		// Events start without the default 1.5 second pause.
		delayBeforeStart = 0;
		eventList = new List<AbstractEvent> {

			//озвучка свиты
			new PlayMusic ("Chapter_01_01_intro", 0),
			new SetActorPosition (TSAR, -1.74f, -0.50f, "Middle", 5),
			new PlayAnimation (TSAR, ANIM_APPEARE, 5),
			new PlayMusic (SOUND_ACTOR_APPEARE, 5),
			new PlayAnimation (TSAR, ANIM_IDLE, 6),

			new SetActorPosition (VASILIY, 5.31f, -0.12f, "Middle", 10.1f),
			new PlayAnimation (VASILIY, ANIM_APPEARE, 10.1f),
			new PlayMusic (SOUND_ACTOR_APPEARE, 10.1f),
			new PlayAnimation (VASILIY, ANIM_IDLE, 11.1f),

			new SetActorPosition (AFONASIY, 2.03f, -0.56f, "Middle", 13),
			new PlayAnimation (AFONASIY, ANIM_APPEARE, 13),
			new PlayMusic (SOUND_ACTOR_APPEARE, 13),
			new PlayAnimation (AFONASIY, ANIM_IDLE, 14),

			new SetActorPosition (IVAN, -4.56f, -0.92f, "Middle", 16.5f),
			new PlayAnimation (IVAN, ANIM_APPEARE, 16.5f),
			new PlayMusic (SOUND_ACTOR_APPEARE, 16.5f),
			new PlayAnimation (IVAN, ANIM_IDLE, 17.5f),

			//вор яблок
			new PlayAnimation (TSAR, "Apples_thief", 18),
			new PlayAnimation (TSAR, ANIM_FINGER_UP, 25.4f),
			new PlayAnimation (TSAR, ANIM_IDLE, 30),

			new PlayAnimation (VASILIY, ANIM_NO, 31.5f),
			new PlayAnimation (AFONASIY, ANIM_NO, 37.5f),
			new PlayAnimation (IVAN, ANIM_FINGER_UP, 47f),
			new PlayAnimation (IVAN, ANIM_IDLE, 56f),

			new PlayAnimation (NEXT_CHAPTER_BTN, ANIM_NEXT_CHAPTER_BTN, 58)
		};
	}
}
