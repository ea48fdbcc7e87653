/*
 * Picks up a piece when a press lands on it. Each new press on the board is raycast, and only the
 * first hit is considered. If that hit can be dragged and nothing is selected yet, it becomes the
 * selected piece, grows from tray scale to full size over 0.2 s, and its blocks are enlarged to
 * SELECTED_PIECE_BLOCK_SCALE.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class GameInputDownSystem : ReactiveSystem<InputEntity>
{
    private readonly GameContext gameContext;

    public GameInputDownSystem(Contexts contexts) : base(contexts.input)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputDown.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        // Presses while the board flag is off are filtered out and not destroyed here.
        return gameContext.isBoard;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var entity in entities)
        {
            List<GameEntity> raycastEntities = InputUtils.GetRaycastEntities(entity.inputDown.value);
            // The context-wide selected flag keeps a second piece from being selected while one is
            // held.
            if (raycastEntities.Count > 0 && raycastEntities[0].canDrag && !gameContext.isSelected)
            {
                Dbg.Log("Running " + Time.frameCount, "00BFFF");
                raycastEntities[0].isSelected = true;
                
                // A still-running scale animation is cancelled and the piece snapped to tray
                // scale, so the grow animation starts from a known size.
                if (raycastEntities[0].hasAnimatingEntity)
                {
                    raycastEntities[0].RemoveAnimatingEntity();
                    raycastEntities[0].ReplaceScale(Vector3.one * Constants.Game.PIECE_SCALE);
                }
                
                raycastEntities[0].CreateScaleAnimation(raycastEntities[0].scale.value, Vector3.one, 0.2f, 0f,false, false, null,
                    Easing.Functions.BackEaseOut);
                
                GameEntity[,] grid = raycastEntities[0].grid.array;
                int width = grid.GetLength(0);
                int height = grid.GetLength(1);
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        var c = grid[x, y];
                        if (c != null)
                        {
                            c.ReplaceScale(Vector3.one * Constants.Game.SELECTED_PIECE_BLOCK_SCALE);
                        }
                    }
                }
            }
            // Every press that passed the filter is consumed, hit or not.
            entity.Destroy();
        }
    }
}
