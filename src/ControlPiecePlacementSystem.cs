/*
 * Decides where a released piece goes. For each executed control-place command, it raycasts from
 * every block of the piece. If each block lies over an empty board tile, a place-piece command is
 * queued; otherwise the piece animates back to its tray slot. A sound plays in either case. The
 * command is then removed from the context.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ControlPiecePlacementSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gameContext;

    public ControlPiecePlacementSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.ControlPlacePieceCommand, GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            Dbg.Log("Running " + Time.frameCount, "00BFFF");

            bool canPlace = CanPlace(entity.controlPlacePieceCommand.value);
            if (canPlace)
            {
                BoardUtils.AddPlacePieceCommand(gameContext, entity.controlPlacePieceCommand.value);
                GameServices.Audio.PlayEffect("piece_placed");
            }
            else
            {
                ReturnPiece(entity.controlPlacePieceCommand.value);
                GameServices.Audio.PlayEffect("piece_placing_failed");
            }
        }

        gameContext.RemoveControlPlacePieceCommand();
    }

    /// <summary>
    /// Returns false as soon as one block is off the board or over an occupied tile; a piece with
    /// no blocks counts as placeable.
    /// </summary>
    bool CanPlace(GameEntity pieceEntity)
    {
        GameEntity[,] pieceGrid = pieceEntity.grid.array;
        IntVector2 pieceSize = new IntVector2(pieceGrid.GetLength(0), pieceGrid.GetLength(1));

        for (int x = 0; x < pieceSize.x; x++)
        {
            for (int y = 0; y < pieceSize.y; y++)
            {
                if (pieceGrid[x, y] != null)
                {
                    if (!IsTileEmpty(pieceGrid[x, y]))
                        return false;
                }
            }
        }

        return true;
    }

    private bool IsTileEmpty(GameEntity blockEntity)
    {
        bool isEmpty = false;
        // No raycast hit at all means the block is outside the board, so the whole piece is
        // rejected.
        var raycasts = InputUtils.GetRaycastEntities(blockEntity.view.controller.transform.position);
        if (raycasts.Count == 0) return false;
        // The block counts as over an empty tile if any hit tile has a null cell at its grid
        // position in its parent grid; non-tile hits are ignored.
        foreach (var raycastEntity in raycasts)
        {
            if (raycastEntity != null && raycastEntity.isTile)
            {
                IntVector2 pos = raycastEntity.gridPosition.value;
                GameEntity[,] grid = raycastEntity.parentGrid.value.grid.array;

                if (grid[pos.x, pos.y] == null)
                {
                    isEmpty = true;
                }
            }
        }
        return isEmpty;
    }

    private void ReturnPiece(GameEntity entity)
    {
        // A piece that is selected again is left as it is.
        if (!entity.isSelected)
        {
            GameEntity parent = entity.parentGrid.value;
            GridConfigComponent parentConfig = ConfigExtensions.GetConfigEntity(parent).gridConfig;
            IntVector2 parentSize = new IntVector2(parent.grid.array.GetLength(0), parent.grid.array.GetLength(1));
            // The target is the piece's slot in its parent grid, computed from that grid's config
            // and size; the piece slides there over 0.2 s.
            var targetPos = GridUtils.GetLocalGridPosition(parentSize, parentConfig, entity.gridPosition.value);
            entity.CreateMoveAnimation(entity.position.value, targetPos, 0.2f);

            // A running scale animation is dropped and the scale reset, so the shrink to
            // PIECE_SCALE starts from unit size.
            if (entity.hasAnimatingEntity)
            {
                entity.RemoveAnimatingEntity();
                entity.ReplaceScale(UnityEngine.Vector3.one);
            }

            entity.CreateScaleAnimation(entity.scale.value, UnityEngine.Vector3.one * Constants.Game.PIECE_SCALE, 0.1f, 0f, false, false, null,
                Easing.Functions.BackEaseOut);

            // Undoes the enlarged block scale applied on pick-up.
            GameEntity[,] grid = entity.grid.array;
            int width = grid.GetLength(0);
            int height = grid.GetLength(1);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    var c = grid[x, y];
                    if (c != null)
                    {
                        c.ReplaceScale(UnityEngine.Vector3.one);
                    }
                }
            }
        }
    }
}
