/*
 * Event that mirrors an actor horizontally after its delay by negating localScale.x; stopping
 * flips it back only if the flip happened.
 */
using UnityEngine;
using System.Collections;

//зеркальный переворот актора по горизонтали
public class FlipActor: AbstractEvent
{
	string _actorName;
	GameObject actor;
	bool wasFlipped;

	public FlipActor (string actorName, float timeDelay)
	{
		_actorName = actorName;
		this.timeDelay = timeDelay;
	}

	public override IEnumerator StartEvent ()
	{
		actor = ActorsController.GetActorByName (_actorName);

		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		DoFlip ();
		wasFlipped = true;
	}

	protected override void StopEvent ()
	{
		if (wasFlipped) {
			DoFlip ();		
		}
	}

	void DoFlip ()
	{
		Vector3 scale = actor.transform.localScale;
		// Negating twice restores the scale: 1.5 becomes -1.5 and back, so StopEvent undoes the
		// flip by calling DoFlip again.
		scale.x *= -1;
		actor.transform.localScale = scale;
	}
}
