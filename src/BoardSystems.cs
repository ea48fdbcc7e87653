/*
 * Collects the board's gameplay systems into one Entitas feature that runs them in the order
 * added. The timer system therefore flags commands as executable before the reactive systems below
 * consume them in the same frame.
 */
using UnityEngine;
using Entitas;

public class BoardSystems : Feature
{
	public BoardSystems(Contexts contexts) : base()
	{
        Add(new CommandExecuteSystem());
        Add(new CheckMoveSystem());
        Add(new LoadLevelSystem(contexts));
        Add(new GenerateNewPiecesSystem(contexts));
		Add(new GameInputSystems(contexts));
        Add(new ControlPiecePlacementSystem(contexts));
		Add(new PiecePlacementSystem(contexts));
		Add(new ClearBoardSystem(contexts));
		Add(new HealthSystem(contexts));
		Add(new RemoveBlocksSystem(contexts));
		Add(new CheckBoardSystem(contexts));
		Add(new ScoreSystem(contexts));
		Add(new RemoveBlocksByColorSystem(contexts));
    }
}
