/*
 * Event that, after its delay, reparents an actor and sets its local position. The new parent is a
 * named layer of the current decoration, or the scene root when no layer is given. The actor's
 * world position is recorded at start, and stopping detaches the actor and puts it back there.
 */
using UnityEngine;
using System.Collections;

public class SetActorPosition : AbstractEvent
{
	//имя актора
	string _actorName;
	//позиция актора
	ActorsController.ActorPosition position;
	//найденный персонаж
	GameObject actor;
	//позиция актра по её дефолту
	Vector2 actorDefaultPos;

	public SetActorPosition (string actorName, float x, float y, string decorLayer, float timeDelay)
	{
		position = new ActorsController.ActorPosition (x, y, decorLayer);
		_actorName = actorName;
		this.timeDelay = timeDelay;
	}
		
	public SetActorPosition (string actorName, ActorsController.ActorPosition position, float timeDelay)
		: this(actorName, position.startPositionX, position.startPositionY, position.decorationLayer, timeDelay)
	{
	}

	public override IEnumerator StartEvent ()
	{
		actor = ActorsController.GetActorByName (_actorName);
		// Recorded before the wait, so a stop at any time restores where the actor was when the
		// event started.
		actorDefaultPos = actor.transform.position;
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		//укажем отца, если он указан
		if (position.decorationLayer != null) {
			actor.transform.parent = GameController.instance.decorationController.currentDecoration.transform.FindChild (position.decorationLayer);
		} 
		//иначе обнулим отца
		else {
			actor.transform.parent = null;
		}
		actor.transform.localPosition = new Vector2 (position.startPositionX, position.startPositionY);
	}

	protected override void StopEvent ()
	{
		if (actor) {
			actor.transform.parent = null;
			actor.transform.position = actorDefaultPos;
		}
	}
}
