/*
 * Steers the first game while the tutorial is on. Until moves reach the number of tray slots, only
 * the tray piece whose slot matches the move count can collide. While a piece is selected, only
 * the board tiles the tutorial config gives for it can collide. When moves reach the slot count,
 * all tiles are re-enabled, the tutorial is switched off and it is marked completed.
 */
using System.Collections.Generic;

using UnityEngine;
using Entitas;

public class TutorialSystem : IInitializeSystem, IExecuteSystem
{
    private GameContext gameContext;

    IGroup<GameEntity> selectedGroup;

    /// <summary>
    /// Set while tiles are restricted, so they are re-enabled once after selection ends rather than
    /// every frame.
    /// </summary>
    private bool isTilesDisabled;

    private ConfigEntity tutorialCfg;

    public TutorialSystem(Contexts contexts)
    {
        gameContext = contexts.game;
    }

    public void Initialize()
    {
        selectedGroup = gameContext.GetGroup(GameMatcher.Selected);
        tutorialCfg = ConfigManager.GetConfigEntity("tutorial");
    }

    public void Execute()
    {
        if (gameContext.isTutorialEnabled)
        {
            if (gameContext.hasGameSession && gameContext.gameSession.data.movesCount < gameContext.pieceTrayEntity.grid.array.GetLength(0))
            {
                if (selectedGroup.count > 0)
                {
                    // The restriction is recomputed every frame while something is selected.
                    List<IntVector2> tilePositions = GetTilePositions(selectedGroup.GetEntities()[0]);

                    GameEntity[,] tiles = gameContext.boardEntity.bePlaced.tiles;

                    for (int i = 0; i < tiles.GetLength(0); i++)
                    {
                        for (int j = 0; j < tiles.GetLength(1); j++)
                        {
                            if (!tilePositions.Contains(new IntVector2(i, j)))
                            {
                                tiles[i, j].canCollide = false;
                            }
                        }
                    }

                    isTilesDisabled = true;
                }
                else if (isTilesDisabled)
                {
                    EnableAllTiles();
                    isTilesDisabled = false;
                }

                for (int i = 0; i < gameContext.pieceTrayEntity.grid.array.GetLength(0); i++)
                {
                    GameEntity piece = gameContext.pieceTrayEntity.grid.array[i, 0];
                    if (piece != null)
                    {
                        // With three slots and one move made, only the piece in slot 1 can
                        // collide; at three moves the tutorial ends.
                        piece.canCollide = gameContext.gameSession.data.movesCount == i;
                    }
                }
            }
            else if (gameContext.hasGameSession && gameContext.gameSession.data.movesCount >= gameContext.pieceTrayEntity.grid.array.GetLength(0))
            {
                EnableAllTiles();
                gameContext.isTutorialEnabled = false;
                PlayerUtils.SetTutorialCompleted(true);
            }
        }
    }

    private List<IntVector2> GetTilePositions(GameEntity pieceEntity)
    {
        // The piece's x grid position is its tray slot, which picks its anchor tile from the
        // tutorial config.
        int piecePos = pieceEntity.gridPosition.value.x;

        List<IntVector2> positions = new List<IntVector2>();

        GameEntity[,] pieceBlocks = pieceEntity.grid.array;
        int x = pieceBlocks.GetLength(0);
        int y = pieceBlocks.GetLength(1);

        for (int i = 0; i < x; i++)
        {
            for (int j = 0; j < y; j++)
            {
                GameEntity block = pieceBlocks[i, j];
                if (block != null && block.hasGridPosition)
                {
                    // Anchor plus the block's offset in the piece: anchor (2,4) and block (1,0)
                    // give tile (3,4).
                    positions.Add(tutorialCfg.tutorialConfig.piecePositions[piecePos] + block.gridPosition.value);
                }
            }
        }

        return positions;
    }

    private void EnableAllTiles()
    {
        GameEntity[,] tiles = gameContext.boardEntity.bePlaced.tiles;
        int x = tiles.GetLength(0);
        int y = tiles.GetLength(1);

        for (int i = 0; i < x; i++)
        {
            for (int j = 0; j < y; j++)
            {
                GameEntity boardPosition = tiles[i, j];
                boardPosition.canCollide = true;
            }
        }
    }
}
