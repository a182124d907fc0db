/*
 * Event that, after its delay, marks an actor to start the given scenario next by setting
 * mustStartNextScenario and nextScenario; stopping leaves those values as they are.
 */
using UnityEngine;
using System.Collections;


public class WaitForNextScenario : AbstractEvent
{
	string _actorName;
	AbstractScenario nextScenario;

	public WaitForNextScenario (string actorName, AbstractScenario nextScenario, float timeDelay)
	{
		_actorName = actorName;
		this.timeDelay = timeDelay;
		this.nextScenario = nextScenario;
	}

	public override IEnumerator StartEvent ()
	{
		// The actor is found before the wait.
		Actor actor = ActorsController.GetActorByName (_actorName).GetComponent<Actor> ();
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		actor.mustStartNextScenario = true;
		actor.nextScenario = nextScenario;
	}

	protected override void StopEvent ()
	{
	}
}
