/*
 * Places the piece named by the unique PlacePieceCommand onto the board. Each of its blocks moves
 * to the tile found under its view, the piece is flagged Destroyed and its tray slot cleared. A
 * score change is queued for its blocks, and the placed blocks are passed on in a place-blocks
 * command. The move count kept here also drives the tutorial's next step and its analytics.
 */
using System.Collections.Generic;

using UnityEngine;
using Entitas;
using BrataRen.Framework.Core.EventSystem;

public class PiecePlacementSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;

    public PiecePlacementSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.PlacePieceCommand, GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // One list collects blocks across all collected entities; with a unique command there is
        // normally one entity.
        List<GameEntity> blocks = new List<GameEntity>();

        foreach (GameEntity entity in entities)
        {
            Dbg.Log("Running " + Time.frameCount, "00BFFF");

            PlacePiece(entity.placePieceCommand.value, blocks);

            BoardUtils.AddPlaceBlocksCommand(gameContext, blocks, Constants.Animation.PLACED_DURATION);

            gameContext.gameSession.data.movesCount++;
        }

        // After the first move the tutorial advances; each later move while the tutorial is on
        // reports the running move count.
        if (gameContext.gameSession.data.movesCount == 1 && gameContext.isTutorialEnabled)
        {
            GameServices.Tutorial.TriggerNextStep();
        }

        if (gameContext.isTutorialEnabled && gameContext.gameSession.data.movesCount > 1)
        {
            AnalyticsUtils.SendTutorialEvent("tutorial_1", gameContext.gameSession.data.movesCount.ToString());
        }

        // Removing the unique command lets the next placement set it again.
        gameContext.RemovePlacePieceCommand();
    }

    private void PlacePiece(GameEntity pieceEntity, List<GameEntity> placedBlocks)
    {
        GameEntity[,] pieceBlocks = pieceEntity.grid.array;

        IntVector2 pieceSize = new IntVector2(pieceBlocks.GetLength(0), pieceBlocks.GetLength(1));

        int blocksAdded = 0;

        for (int i = 0; i < pieceSize.x; i++)
        {
            for (int j = 0; j < pieceSize.y; j++)
            {
                if (pieceBlocks[i, j] == null)
                {
                    continue;
                }

                placedBlocks.Add(pieceBlocks[i, j]);
                PlaceBlock(pieceBlocks[i, j]);

                // Counted even when no tile is found under the block, so the score follows the
                // piece's block count.
                blocksAdded++;
            }
        }

        IntVector2 piecePosition = pieceEntity.gridPosition.value;
        GameEntity pieceTray = pieceEntity.parentGrid.value;
        // The tray slot is cleared so SaveLevelSystem and TutorialSystem see it as empty.
        pieceTray.grid.array[piecePosition.x, piecePosition.y] = null;

        pieceEntity.isDestroyed = true;

        ConfigEntity scoreConfigEntity = Contexts.sharedInstance.config.scoreConfigEntity;
        // Scored through a ChangeScoreCommand handled by ScoreSystem: 4 blocks at a block value of
        // 10 add 40.
        gameContext.CreateEntity().AddChangeScoreCommand(blocksAdded * scoreConfigEntity.scoreConfig.blockScoreValue);
    }

    private void PlaceBlock(GameEntity blockEntity)
    {
        // Tiles are found by raycasting at the block view's transform position, not by grid
        // arithmetic.
        List<GameEntity> entities = InputUtils.GetRaycastEntities(blockEntity.view.controller.transform.position);
        foreach (GameEntity entity in entities)
        {
            if (entity == null || !entity.isTile)
            {
                continue;
            }

            IntVector2 blockPosition = blockEntity.gridPosition.value;
            GameEntity[,] pieceGrid = blockEntity.parentGrid.value.grid.array;
            // The piece grid cell must be cleared before ReplaceParentGrid, since afterwards
            // parentGrid points at the board.
            pieceGrid[blockPosition.x, blockPosition.y] = null;

            IntVector2 tilePosition = entity.gridPosition.value;
            blockEntity.ReplacePosition(entity.position.value);
            blockEntity.ReplaceGridPosition(tilePosition);
            blockEntity.ReplaceParentGrid(entity.parentGrid.value);

            GameEntity[,] board = gameContext.boardEntity.grid.array;
            board[tilePosition.x, tilePosition.y] = blockEntity;

            gameContext.gameSession.data.blocksPlaced++;
        }
    }
}
