/*
 * Runs press, drag, tutorial and release handling in that order.
 */
using UnityEngine;
using Entitas;

public class GameInputSystems : Feature
{
	public GameInputSystems(Contexts contexts)
	{
		Add(new GameInputDownSystem(contexts));
		Add(new GameInputDragSystem(contexts));
		Add(new TutorialSystem(contexts));
		Add(new GameInputUpSystem(contexts));
	}
}
