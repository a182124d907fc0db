/*
 * Event that plays the AudioSource on the scene object named fileName after its delay, and stops
 * it on Stop.
 */
using UnityEngine;
using System.Collections;

public class PlayMusic: AbstractEvent
{
	public string fileName;

	public PlayMusic (string fileName, float timeDelay = 0)
	{
		this.fileName = fileName;
		this.timeDelay = timeDelay;
	}

	public override IEnumerator StartEvent ()
	{
		// Looked up before the wait, so the object must exist when the event starts.
		_audSrc = GameObject.Find (fileName).GetComponent<AudioSource> ();
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}
		_audSrc.Play ();
	}

	AudioSource _audSrc;

	protected override void StopEvent ()
	{
		if (_audSrc) {
			_audSrc.Stop ();
		}
	}
}
