/*
 * Timed scenario step: StartEvent is a coroutine that waits timeDelay; Stop cancels it and undoes
 * its effect.
 */
using UnityEngine;
using System.Collections;

public abstract class AbstractEvent
{
	//задержка для следующего ожидания выполнения
	public float timeDelay;
	public abstract IEnumerator StartEvent ();
	public bool eventActive = true;

	public void Stop ()
	{
		eventActive = false;
		StopEvent ();
	}

	protected abstract void StopEvent ();
		
}
