/*
 * Builds the ordered list of chapter scenarios and runs or stops a scenario's events as
 * coroutines. ProcessScenario folds the scenario's start delay into each event's delay. It then
 * marks each event active, starts its StartEvent coroutine and records it in activeCoroutines.
 * StopScenario calls Stop on the chapter's events, then stops and forgets every recorded
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScenarioController : MonoBehaviour
{
    [HideInInspector]
    public List<AbstractScenario> scenarios;
    [HideInInspector]
    public List<IEnumerator> activeCoroutines = new List<IEnumerator>();

    public void Init()
    {
        // List order defines chapter numbers: chapter n is at index n - 1, as StopScenario reads
        // it.
        scenarios = new List<AbstractScenario>
        {
            { new Scenario01() },
            { new Scenario02p() },
            { new Scenario03_part_1() },
            { new Scenario04() },
            { new Scenario05p() },
            { new Scenario06() },
            { new Scenario07() },
            { new Scenario08() },
			{ new Scenario09p() },
			{ new Scenario10_part_1() },
			{ new Scenario11() },
			{ new Scenario12() },
			{ new Scenario13p() },
			{ new Scenario14_part_1() },
			{ new Scenario15() },
			{ new Scenario16() },
			{ new Scenario17p() },
			{ new Scenario18() },
			{ new Scenario19_part_1() },
			{ new Scenario20p() },
			{ new Scenario21() },
			{ new Scenario22_part_1() },
			{ new Scenario23p() },
			{ new Scenario24() },
			{ new Scenario25() }
		};
    }

    public void ProcessScenario(AbstractScenario scenario)
    {
        IEnumerable<AbstractEvent> events = ConvertEventList(scenario);
        if (events != null)
        {
            foreach (AbstractEvent ev in events)
            {
                ev.eventActive = true;
                IEnumerator coroutine = ev.StartEvent();
                // Recorded so StopScenario can stop it later.
                activeCoroutines.Add(coroutine);
                StartCoroutine(coroutine);
            }
        }
    }

    public void StopScenario(int chapterNum)
    {
        // chapterNum is 1-based: chapter 1 reads index 0, and numbers outside 1 to the list size
        // throw.
        List<AbstractEvent> events = scenarios[chapterNum - 1].eventList;
        if (events != null)
        {
            foreach (AbstractEvent ev in events)
            {
                ev.Stop();
            }
        }
        // This stops every coroutine started by any ProcessScenario call, not only those of the
        // given chapter.
        foreach (IEnumerator coroutine in activeCoroutines)
        {
            StopCoroutine(coroutine);
        }
        activeCoroutines.Clear();
    }

    IEnumerable<AbstractEvent> ConvertEventList(AbstractScenario scenatio)
    {
        List<AbstractEvent> events = scenatio.eventList;
        if (events != null)
        {
            foreach (AbstractEvent ev in events)
            {
                // Example: a scenario delay of 2 and an event delay of 1.5 give a total of 3.5.
                ev.timeDelay += scenatio.delayBeforeStart;
            }
        }
        // The start delay is added once, so processing the same scenario again keeps its times.
        scenatio.delayBeforeStart = 0;
        return scenatio.eventList;
    }
}
