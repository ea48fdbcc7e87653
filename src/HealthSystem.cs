/*
 * Handles the unique damage-blocks command. Each listed block with a grid position and no health
 * left, or no Health component, is cleared from its grid cell. It is then queued for removal with
 * a delay that grows with its distance from the damage point. Finally the command is removed so a
 * new one can be set.
 */
using System.Collections.Generic;

using UnityEngine;
using Entitas;
using BrataRen.Framework.Core.EventSystem;
using System.Linq;

public class HealthSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;

    public HealthSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.DamageBlocksCommand, GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity entity in entities)
        {
            Dbg.Log("Running " + Time.frameCount + " Damaged blocks count: " + entity.damageBlocksCommand.list.Count, "00BFFF");

            // Distinct drops repeated entries, so a block hit more than once is cleared and queued
            // only once.
            List<GameEntity> damagedBlocks = entity.damageBlocksCommand.list.Distinct().ToList();

            foreach (GameEntity block in damagedBlocks)
            {
                RemoveBlockFromGrid(block);
            }
        }

        gameContext.RemoveDamageBlocksCommand();
    }

    private void RemoveBlockFromGrid(GameEntity blockEntity)
    {
        // && binds before ||, so blocks with no Health component are removed, while blocks without
        // a grid position are always skipped.
        if (blockEntity.hasHealth && blockEntity.health.value > 0 || !blockEntity.hasGridPosition)
        {
            return;
        }

        IntVector2 position = blockEntity.gridPosition.value;
        blockEntity.parentGrid.value.grid.array[position.x, position.y] = null;

        float delay = 0f;

        if (blockEntity.hasDamagedPosition)
        {
            IntVector2 damagedPosition = blockEntity.gridPosition.value - blockEntity.damagedPosition.value;
            // Manhattan distance: block (5,3) damaged from (2,1) gives 3 + 2 = 5 steps of
            // SQUARE_DELAY.
            int distance = Mathf.Abs(damagedPosition.x) + Mathf.Abs(damagedPosition.y);

            delay = distance * Constants.Animation.SQUARE_DELAY;

            blockEntity.RemoveDamagedPosition();
        }

        BoardUtils.AddRemoveBlockCommand(gameContext, blockEntity, delay);
    }
}
