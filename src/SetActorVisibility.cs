/*
 * Event that turns all SpriteRenderers under an actor on or off after its delay.
 */
using UnityEngine;
using System.Collections;


public class SetActorVisibility : AbstractEvent
{
	string _actorName;
	SpriteRenderer[] _actorsSprites;
	bool _isVisible;

	public SetActorVisibility (string actorName, bool isVisible, float timeDelay)
	{
		_actorName = actorName;
		_isVisible = isVisible;
		this.timeDelay = timeDelay;
	}

	public override IEnumerator StartEvent ()
	{
		// The renderer list is gathered at start, so children added later are not affected.
		_actorsSprites = ActorsController.GetActorByName (_actorName).GetComponentsInChildren<SpriteRenderer> ();
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		//устанавливаем на видимость
		SetSpritesEnabled (_isVisible);
	}

	protected override void StopEvent ()
	{
		// Only a hide is undone on stop; a show event leaves the sprites enabled.
		if (!_isVisible) {
			SetSpritesEnabled (true);
		}
	}

	void SetSpritesEnabled (bool enabled)
	{
		foreach (SpriteRenderer sr in _actorsSprites) {
			sr.enabled = enabled;
		}
	}
}
