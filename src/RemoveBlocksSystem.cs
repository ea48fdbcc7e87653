/*
 * Finishes queued block removals. For each RemoveBlockCommand entity that also has Execute, the
 * referenced block is flagged RemovedFromGrid and counted as destroyed. The command entity is then
 * destroyed.
 */
using System.Collections.Generic;

using UnityEngine;
using Entitas;

public class RemoveBlocksSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;
    private ConfigEntity scoreConfigEntity;

    public RemoveBlocksSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
        scoreConfigEntity = contexts.config.scoreConfigEntity;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.RemoveBlockCommand, GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        for (int i = entities.Count - 1; i >= 0; i--)
        {
            GameEntity entity = entities[i];

            GameEntity removedBlock = entity.removeBlockCommand.entity;
            // When queued by HealthSystem the grid cell is already cleared; this only flags the
            // block, which SaveLevelSystem then leaves out.
            removedBlock.isRemovedFromGrid = true;
            gameContext.gameSession.data.blocksDestroyed++;

            entity.Destroy();
        }
    }
}
