/*
 * Writes or deletes the player's saved level whenever a SaveLevelCommand entity appears in the
 * player context. An ended session deletes the save. Otherwise the first SavedLevel entity is
 * created if needed and overwritten with the session data, the score, the blocks on the board and
 * each tray slot's contents. LoadLevelSystem reads the same entity back to resume. Command
 * entities are destroyed in every case, even when no session exists.
 */
using System.Collections.Generic;

using Entitas;

public class SaveLevelSystem : ReactiveSystem<PlayerEntity>
{
    private readonly PlayerContext playerContext;
    private readonly GameContext gameContext;

    public SaveLevelSystem(Contexts contexts) : base(contexts.player)
    {
        playerContext = contexts.player;
        gameContext = contexts.game;
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
    {
        return context.CreateCollector(PlayerMatcher.SaveLevelCommand);
    }

    protected override bool Filter(PlayerEntity entity)
    {
        return true;
    }

    protected override void Execute(List<PlayerEntity> entities)
    {
        if (gameContext.hasGameSession)
        {
            if (gameContext.gameSession.data.isGameEnded)
            {
                DeleteCurrentLevelSave();
            }
            else
            {
                SaveCurrentLevel();
            }
        }

        for (int i = entities.Count - 1; i >= 0; i--)
        {
            entities[i].Destroy();
        }
    }

    private void DeleteCurrentLevelSave()
    {
        PlayerEntity saveEntity = GetSaveEntity();
        if (saveEntity != null)
        {
            saveEntity.Destroy();
        }
    }

    private void SaveCurrentLevel()
    {
        PlayerEntity saveEntity = GetSaveEntity();

        if (saveEntity == null)
        {
            // On a level's first save the components are created empty and filled below, with the
            // tray array sized to the number of tray slots.
            saveEntity = playerContext.CreateEntity();

            saveEntity.AddSavedLevel(gameContext.gameSession.data);
            saveEntity.AddPieceConfig(new List<PieceConfigBlock>(), gameContext.boardEntity.gridSize.value);
            saveEntity.AddPredefinedTray(new PieceBlock[gameContext.pieceTrayEntity.grid.array.GetLength(0)]);
            saveEntity.AddScore(0);
        }

        // Blocks are rebuilt from scratch on each save, so removed blocks do not linger.
        saveEntity.pieceConfig.blocks.Clear();
        // Assigned directly rather than through Replace, so no component-replaced event fires for
        // the score.
        saveEntity.score.value = gameContext.gameSessionEntity.score.value;
        // Blocks flagged RemovedFromGrid or Destroyed are excluded, along with any whose parent is
        // not the board.
        GameEntity[] blocks = gameContext.GetEntities(GameMatcher.AllOf(GameMatcher.Block).NoneOf(GameMatcher.RemovedFromGrid, GameMatcher.Destroyed));

        foreach (GameEntity block in blocks)
        {
            if (block.parentGrid.value == gameContext.boardEntity)
            {
                saveEntity.pieceConfig.blocks.Add(new PieceConfigBlock
                {
                    color = block.blockColor.index,
                    position = block.gridPosition.value,
                    type = block.id.value
                });
            }
        }

        GameEntity[,] pieceTray = gameContext.pieceTrayEntity.grid.array;
        // Slots are indexed [i, 0] up to the array's total Length, which relies on the tray's
        // second dimension having size 1.
        for (int i = 0; i < pieceTray.Length; i++)
        {
            if (pieceTray[i, 0] != null)
            {
                List<int> colors = new List<int>();
                GameEntity[,] blocksGrid = pieceTray[i, 0].grid.array;
                int x = blocksGrid.GetLength(0);
                int y = blocksGrid.GetLength(1);

                for (int k = 0; k < x; k++)
                {
                    for (int j = 0; j < y; j++)
                    {
                        GameEntity block = blocksGrid[k, j];
                        if (block != null)
                        {
                            // Colours are gathered in the piece grid's scan order, skipping empty
                            // cells.
                            colors.Add(block.blockColor.index);
                        }
                    }
                }

                saveEntity.predefinedTray.pieces[i] = new PieceBlock
                {
                    id = pieceTray[i, 0].piece.pieceId,
                    colors = colors,
                    rotation = pieceTray[i, 0].pieceRotation.value
                };
            }
            else
            {
                saveEntity.predefinedTray.pieces[i] = null;
            }
        }
    }

    private PlayerEntity GetSaveEntity()
    {
        // Only the first SavedLevel entity is used; null means nothing is saved.
        PlayerEntity[] saveEntities = playerContext.GetEntities(PlayerMatcher.SavedLevel);
        if (saveEntities.Length > 0)
        {
            return saveEntities[0];
        }
        return null;
    }
}
