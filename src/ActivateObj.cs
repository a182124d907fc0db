/*
 * Event that, after its delay, sends Activate with true to a scene object found by name, and sends
 * false when stopped.
 */
using UnityEngine;
using System.Collections;

//активация объекта через сообщение Activate
public class ActivateObj: AbstractEvent
{
	const string ACTIVATE = "Activate";
	string _objectName;
	string _message;
	GameObject targetObj;

	public ActivateObj (string objectName, float timeDelay)
	{
		_objectName = objectName;
		this.timeDelay = timeDelay;
	}

	public override IEnumerator StartEvent ()
	{
		// The object is looked up before the wait, so it must already exist when the event starts.
		targetObj = GameObject.Find (_objectName);
		yield return new WaitForSeconds (timeDelay);
		if (!eventActive) {
			yield break;
		}

		targetObj.SendMessage (ACTIVATE, true);
	}

	protected override void StopEvent ()
	{
		targetObj.SendMessage (ACTIVATE, false);
	}


}
