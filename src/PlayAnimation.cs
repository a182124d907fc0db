/*
 * Event that plays a named animator state on an actor after its delay; stopping switches the actor
 * to the Empty state.
 */
using UnityEngine;
using System.Collections;

public class PlayAnimation : AbstractEvent
{
	private string animationName;
	private Actor _actorScript;
	private	string _actorName;

	public PlayAnimation (string actorName, string animationName, float timeDelay = 0)
	{
		this.animationName = animationName;
		this.timeDelay = timeDelay;
		_actorName = actorName;
	}

	public override IEnumerator StartEvent ()
	{
		_actorScript = ActorsController.GetActorByName (_actorName).GetComponent<Actor> ();
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		// scenarioAnimPlay is true for every animation except Idle, so playing Idle clears it.
		_actorScript.scenarioAnimPlay = !"Idle".Equals (animationName);
		_actorScript.animator.Play (animationName);
	}

	protected override void StopEvent ()
	{
		if (_actorScript) {
			_actorScript.scenarioAnimPlay = false;
			_actorScript.animator.Play ("Empty");
		}
	}
}
