/*
 * Ending event: after its delay, it opens the rate-app window if RateAppController allows it.
 * Otherwise it places a named actor the way SetActorPosition does and plays an animation the way
 * PlayAnimation does. Stopping undoes whichever of those actor changes were made.
 */
using UnityEngine;
using System.Collections;

public class ShowFinal : AbstractEvent
{
	private string animationName;
	private Actor _actorScript;
	private	string _actorName;
	ActorsController.ActorPosition position;
	//найденный персонаж
	GameObject actor;
	//позиция актра по её дефолту
	Vector2 actorDefaultPos;
	bool _hasInternetConnection;

	public ShowFinal (string actorName, string animationName, float x, float y, string decorLayer, float timeDelay)
	{
		this.animationName = animationName;
		this.timeDelay = timeDelay;
		_actorName = actorName;
		position = new ActorsController.ActorPosition (x, y, decorLayer);
	}

	public override IEnumerator StartEvent ()
	{
		
		// The choice is made only after the wait, so the rate check uses whatever network result
		// has been stored by then.
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		//если можно предлагать пользователю оценить приложение
		if (RateAppController.instance.CanShowRateWindow ()) {
			WindowsController.instance.ShowRateAppWindow ();
		}
		//если не показываем окно оценки пользователю, а предоставляем просмотр заставки
		else {
			//показ концовки
			actor = ActorsController.GetActorByName (_actorName);
			actorDefaultPos = actor.transform.position;
			//укажем отца, если он указан
			if (position.decorationLayer != null) {
				actor.transform.parent = GameController.instance.decorationController.currentDecoration.transform.FindChild (position.decorationLayer);
			} 
			//иначе обнулим отца
			else {
				actor.transform.parent = null;
			}
			actor.transform.localPosition = new Vector2 (position.startPositionX, position.startPositionY);

			_actorScript = ActorsController.GetActorByName (_actorName).GetComponent<Actor> ();
			// Every animation except Idle sets scenarioAnimPlay.
			_actorScript.scenarioAnimPlay = !"Idle".Equals (animationName);
			_actorScript.animator.Play (animationName);
		}
		
	}

	protected override void StopEvent ()
	{
		if (actor) {
			actor.transform.parent = null;
			actor.transform.position = actorDefaultPos;
		}

		if (_actorScript) {
			_actorScript.scenarioAnimPlay = false;
			_actorScript.animator.Play ("Empty");
		}
	}
}
