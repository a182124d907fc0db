/*
 * Mini-game scene on Decorations02p-1 with no event list, keeping the previous music.
 */
using System;
using UnityEngine;

public class Scenario02p: AbstractScenario
{
	public Scenario02p ()
	{
		scenatioType = AbstractScenario.Type.MiniGame;
		decorationsName = "Decorations02p-1";
		decorationMusic = DECORATIONS_01_MUSIC;
		keepPreviousMusic = true;
	}
}
