/*
 * Event that, after its delay, moves an actor toward a target position at speed units per second,
 * one step per frame.
 */
using UnityEngine;
using System.Collections;

public class MoveActor : AbstractEvent
{

	string _actorName;
	Vector2 targetPosition;
	float speed;

	public MoveActor (string actorName, Vector2 targetPosition, float speed, float timeDelay)
	{
		_actorName = actorName;
		this.timeDelay = timeDelay;
		this.targetPosition = targetPosition;
		this.speed = speed;
	}

	public override IEnumerator StartEvent ()
	{
		GameObject actor = ActorsController.GetActorByName (_actorName);
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}

		// The loop ends within 0.05 units of the target. With speed 2 at 60 frames per second,
		// each step covers about 0.033 units.
		while (Vector2.Distance (actor.transform.position, targetPosition) > 0.05f) {
			actor.transform.position = Vector2.MoveTowards (actor.transform.position, targetPosition, Time.deltaTime * speed);
			yield return null;
		}
		// Assigning a Vector2 sets z to 0.
		actor.transform.position = targetPosition;
	}

	/// <summary>
	/// Nothing is undone on stop, and the loop itself does not check eventActive.
	/// </summary>
	protected override void StopEvent ()
	{
	}
}
