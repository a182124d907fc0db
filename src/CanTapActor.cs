/*
 * Event that makes a named actor tappable after its delay. It first sets the animation to play on
 * tap and a new default animation; stopping turns tapping off and clears both names.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Предоставить актеру возможность на нажатие
/// </summary>
public class CanTapActor : AbstractEvent
{
	string _actorName;
	//новая анимация по умолчанию
	string newDefaultAnimName;
	//анимация после срабатывания нажатия
	string tapAnimName;
	//ссылка на скрипт Actor 
	Actor actorScript;

	public CanTapActor (string actorName, string tapAnimName = null, string newDefaultAnimName = null, float winBorder = 0)
	{
		_actorName = actorName;
		this.newDefaultAnimName = newDefaultAnimName;
		// The optional winBorder argument becomes the event's delay; it defaults to 0, so tapping
		// is enabled at once.
		this.timeDelay = winBorder;
		this.tapAnimName = tapAnimName;
	}

	public override IEnumerator StartEvent ()
	{
		actorScript = ActorsController.GetActorByName (_actorName).GetComponent<Actor> ();
		// Both names are set before the wait, even if tapping never gets enabled.
		actorScript.tapAnimationName = tapAnimName;
		actorScript.newDefaultAnimName = newDefaultAnimName;
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		actorScript.canTapActor = true; 
	}

	protected override void StopEvent ()
	{
		if (actorScript) {
			actorScript.canTapActor = false;
			actorScript.tapAnimationName = null;
			actorScript.newDefaultAnimName = null;
		}
	}
}
