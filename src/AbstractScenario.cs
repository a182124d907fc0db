/*
 * Describes one scripted scene as data: its type, decoration set and music, optional start
 * positions and animations for actors keyed by name, and an ordered list of timed events.
 * Subclasses fill these fields in their constructors. The shared string constants give actor,
 * animation, sound and action names, so every scenario builds its events from the same names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Policy;

public abstract class AbstractScenario
{
	//Абстрактные анимации AbstractActor
	public const string ANIM_EMPTY = "Empty";
	public const string ANIM_IDLE = "Idle";
	public const string NEXT_CHAPTER_BTN = "NextChapterBtn";
	//абстрактные имена
	protected const string IVAN = "Ivan";
	protected const string WOLF = "Wolf";
	protected const string TSAR = "Tsar";
	protected const string VASILIY = "Vasiliy";
	protected const string AFONASIY = "Afonasiy";
	protected const string GUI_ARROW = "Gui_arrow";
	protected const string ZHAR_PTITSA = "Zhar_ptitsa";
	protected const string FEATHER = "Feather";
	protected const string VASILISA = "Vasilisa";
	protected const string VASILISA_WOLF = "Vasilisa_wolf";
	protected const string HORSE = "Horse";
	protected const string HORSE_WOLF = "Horse_wolf";
	protected const string KING_DOLMAT = "King_dolmat";
	protected const string KING_EREMEY = "King_eremey";
	protected const string OWL = "Owl";
	protected const string ACTOR_DECORATION_03_BACK = "Decorations03_background";
	//гуй стрелка
	protected const string ANIM_GUI_ARROW_POINT_TO_ANIM = "point_to";
	protected const string ANIM_NEXT_CHAPTER_BTN = "NextBtn";
	protected const string ANIM_APPEARE = "Appeare";
	protected const string ANIM_SAD = "Sad";
	protected const string ANIM_FINGER_UP = "Finger_up";
	protected const string ANIM_FEAR = "Fear";
	protected const string ANIM_ANGRY = "Angry";
	protected const string ANIM_NO = "No";
	protected const string ANIM_JOY = "Joy";
	protected const string ANIM_HAPPY = "Happy";
	protected const string ANIM_THINK = "Think";
	protected const string ANIM_TALK = "Talk";
	//анимации Ивана
	protected const string IVAN_BALOON_ZHAR_PTICA = "Boloon_zhar_ptica";
	protected const string IVAN_BALOON_WOLF = "Boloon_wolf";
	protected const string IVAN_OY = "Oy";
	protected const string IVAN_CATHED = "Cathed";
	protected const string IVAN_CATHED_TALK = "Cathed_talk";
	protected const string IVAN_HELLO = "Hello";
	protected const string BALOON_THINK_SHOW = "Show";


	//Абстрактный звук
	protected const string SOUND_ACTOR_APPEARE = "actor_appeare";
	//абстрактное действие
	protected const string HIDE = "Hide";
	protected const string SIMPLE_ACTOR_TAP = "Simple_actor_tap";
	protected const string NOT_HAPPY = "Not_happy";
	protected const string DECORATIONS_01_MUSIC = "Decor1";

	/// <summary>
	/// Scenario01 sets Chapter and Scenario02p sets MiniGame.
	/// </summary>
	public AbstractScenario.Type scenatioType;

	public string decorationsName;

	public string decorationMusic;

	/// <summary>
	/// Both maps are keyed by actor name and stay null unless a subclass creates them.
	/// </summary>
	public SortedDictionary<string, ActorsController.ActorPosition> actorsStartPositions;

	public SortedDictionary<string, string> actorsStartAnimations;

	/// <summary>
	/// Defaults to false; Scenario02p sets it to true.
	/// </summary>
	public bool keepPreviousMusic;

	/// <summary>
	/// Each event measures its own timeDelay from when its coroutine starts. So if all events are
	/// started together, the delays in Scenario01 act as offsets from one common start. For
	/// example, the Tsar plays Appeare at 5 seconds and Idle at 6.
	/// </summary>
	public List<AbstractEvent> eventList;

	/// <summary>
	/// Defaults to 1.5 seconds; Scenario01 sets it to 0.
	/// </summary>
	public float delayBeforeStart = 1.5f;

	public enum Type
	{
		Chapter,
		MiniGame
	}
}
