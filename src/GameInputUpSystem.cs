/*
 * On each release over the board, a selected draggable piece is deselected and handed to placement
 * through a control-place-piece command. The release input is then destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class GameInputUpSystem : ReactiveSystem<InputEntity>
{
    readonly GameContext gameContext;

    public GameInputUpSystem(Contexts contexts) : base(contexts.input)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputUp.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return gameContext.isBoard;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        Dbg.Log("Running " + Time.frameCount, "00BFFF");

        foreach (var entity in entities)
        {
            if (gameContext.isSelected)
            {
                var selectedEntity = gameContext.selectedEntity;

                if (selectedEntity.canDrag)
                {
                    // Clearing the selection first matters: placement only animates a rejected
                    // piece back when it is not selected.
                    selectedEntity.isSelected = false;
                    BoardUtils.AddControlPlacePieceCommand(gameContext, selectedEntity);
                }
            }
            entity.Destroy();
        }
    }
}
