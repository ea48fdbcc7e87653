/*
 * Clears every board block of a requested colour by emptying its cell and flagging it
 * RemovedFromGrid. The command entity is flagged Destroyed. Afterwards a level save is requested
 * and turn_completed is dispatched.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Entitas;
using BrataRen.Framework.Core.EventSystem;

public class RemoveBlocksByColorSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;

    public RemoveBlocksByColorSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.RemoveBlocksByColorCommand));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity entity in entities)
        {
            int colorId = entity.removeBlocksByColorCommand.colorIndex;

            // Only blocks whose parent grid is the board are taken, so blocks of tray pieces stay;
            // ToList fixes the set before the loop changes anything.
            List<GameEntity> blocks = gameContext.GetEntitiesWithBlockColor(colorId).
                                                       Where(e => e.parentGrid.value.isBoard).
                                                       ToList();

            foreach (GameEntity block in blocks)
            {
                GameEntity[,] board = block.parentGrid.value.grid.array;
                board[block.gridPosition.value.x, block.gridPosition.value.y] = null;

                block.isRemovedFromGrid = true;
                // Counted separately from blocksDestroyed, which RemoveBlocksSystem uses.
                gameContext.gameSession.data.blocksDestroyedWithRV++;
            }

            entity.isDestroyed = true;
        }

        // SaveLevelSystem picks this up and stores the board without these blocks, since it skips
        // RemovedFromGrid.
        Contexts.sharedInstance.player.CreateEntity().isSaveLevelCommand = true;

        EventDispatcher.DispatchEvent("turn_completed");
    }
}
