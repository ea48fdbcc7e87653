/*
 * Queues board changes as command entities in the game context and offers queries on the board.
 * Each Add method creates an entity with one command component and an ExecuteTimer. The timer is 0
 * for commands meant to run at once, or a duration for those that wait on an animation.
 * Place-blocks and damage-blocks commands are unique, so later calls append to the pending list
 * instead of making a second command. The query methods read the board's grid and tile arrays, and
 * a per-level cache of the colours used in the level's piece weights.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class BoardUtils
{
	/// <summary>
	/// Add command to apply changes in board after controled place
	/// </summary>
	/// <param name="gameContext">Game context.</param>
	public static void AddControlPlacePieceCommand(GameContext gameContext, GameEntity piece)
	{
		var entity = gameContext.CreateEntity();
		entity.AddControlPlacePieceCommand(piece);
    	entity.AddExecuteTimer(0f);
    	Dbg.Log("Added control place piece command" + Time.frameCount, "FFD700");
	}

	/// <summary>
	/// Add command to place piece
	/// </summary>
	/// <param name="gameContext">Game context.</param>
    public static void AddPlacePieceCommand(GameContext gameContext, GameEntity piece)
    {
    	var entity = gameContext.CreateEntity();
    	entity.AddPlacePieceCommand(piece);
    	entity.AddExecuteTimer(0f);
    	Dbg.Log("Added place piece command" + Time.frameCount, "FFD700");
    }

    /// <summary>
    /// Add command to create new pieces
    /// </summary>
    /// <param name="gameContext"></param>
    public static void AddCreatePiecesCommand(GameContext gameContext)
    {
        var entity = gameContext.CreateEntity();
        entity.isCreateNewPiecesCommand = true;
        entity.AddExecuteTimer(0f);
        Dbg.Log("Added create piece command" + Time.frameCount, "FFD700");
    }

    /// <summary>
    /// Add command to check the board
    /// </summary>
    /// <param name="gameContext"></param>
    public static void AddCheckBoardCommand(GameContext gameContext)
    {
        var entity = gameContext.CreateEntity();
        entity.isCheckBoardCommand = true;
        entity.AddExecuteTimer(0f);
        Dbg.Log("Added check board command" + Time.frameCount, "FFD700");
    }

    /// <summary>
    /// Add command to place blocks, all blocks in new blocks group
    /// will be added to the gameboard
    /// </summary>
    /// <param name="gameContext">Game context.</param>
    /// <param name="newBlocks">New blocks.</param>
    public static void AddPlaceBlocksCommand(GameContext gameContext, List<GameEntity> newBlocks, float duration = Constants.Animation.PLACED_DURATION)
    {
        // An empty list adds nothing. A null list throws here, because Count is read before any
        // other check.
        if (newBlocks.Count <= 0) { return; }

        // When a place-blocks command is already pending, the new blocks join its list, and its
        // original timer is kept, so duration is ignored.
        if (gameContext.hasPlaceBlocksCommand)
        {
            var blockList = gameContext.placeBlocksCommand.list;
            blockList.AddRange(newBlocks);
            // Replacing with the same list object assigns the component again, so reactive systems
            // see the change.
            gameContext.ReplacePlaceBlocksCommand(blockList);
        }
        else
        {
            var entity = gameContext.CreateEntity();
            entity.AddExecuteTimer(duration);
            entity.AddPlaceBlocksCommand(newBlocks);
        }

        // This reads the unique component in both branches, so it reports the total number of
        // pending blocks, not only the ones just added.
        Dbg.Log($"Added place blocks command {Time.frameCount} added place blocks: {gameContext.placeBlocksCommand.list.Count}", "FFD700");
    }


    public static void AddRemoveBlockCommand(GameContext gameContext, GameEntity block, float duration)
    {
        // A null block is ignored, so no command is made for it.
        if (block == null) { return; }

        var entity = gameContext.CreateEntity();
        entity.AddRemoveBlockCommand(block);
        entity.AddExecuteTimer(duration);
        Dbg.Log("Added remove block command" + Time.frameCount, "FFD700");
    }

    /// <summary>
    /// Add command to damage blocks, all blocks in the damaged blocks group
    /// will be damaged
    /// </summary>
    /// <param name="gameContext">Game context.</param>
    public static void AddDamageBlocksCommand(GameContext gameContext, List<GameEntity> damagedBlockList, float duration = 0f)
    {
        // Same merge rule as AddPlaceBlocksCommand: an empty list is skipped, and an existing
        // command keeps its timer while its list grows.
        if (damagedBlockList.Count <= 0) { return; }

        if (gameContext.hasDamageBlocksCommand)
        {
            var blockList = gameContext.damageBlocksCommand.list;
            blockList.AddRange(damagedBlockList);
            gameContext.ReplaceDamageBlocksCommand(blockList);
        }
        else
        {
            var entity = gameContext.CreateEntity();
            entity.AddExecuteTimer(duration);
            entity.AddDamageBlocksCommand(damagedBlockList);
        }

        Dbg.Log($"Added damage blocks command {Time.frameCount}" + $"added damage blocks: {gameContext.damageBlocksCommand.list.Count}", "FFD700");
    }

    public static void AddDamagedPosition(GameEntity entity, IntVector2 pos)
    {
        // Only the first damaged position is kept; later calls for an entity that already has one
        // change nothing.
        if (!entity.hasDamagedPosition)
        {
            entity.AddDamagedPosition(pos);
        }
    }

    /// <summary>
    /// Check current piece can fit into the board, returns true if the piece can be placed
    /// </summary>
    /// <param name="pieceGrid"></param>
    /// <returns></returns>
    public static bool CheckPieceForAvailableMove(GameEntity[,] pieceGrid)
    {
        var gameContext = Contexts.sharedInstance.game;
        var gameBoard = gameContext.boardEntity;
        var boardGrid = gameBoard.grid.array;

        // Every board cell is tried as the origin for the piece's cell (0,0). The X index is the
        // outer loop.
        for (var boardIndexX = 0; boardIndexX < boardGrid.GetLength(0); boardIndexX++)
        {
            for (var boardIndexY = 0; boardIndexY < boardGrid.GetLength(1); boardIndexY++)
            {
                var hasValidMove = true;

                for (var pieceIndexX = 0; pieceIndexX < pieceGrid.GetLength(0); pieceIndexX++)
                {
                    for (var pieceIndexY = 0; pieceIndexY < pieceGrid.GetLength(1); pieceIndexY++)
                    {
                        // Empty cells in the piece grid are skipped, so only the piece's filled
                        // cells need room.
                        if (pieceGrid[pieceIndexX, pieceIndexY] == null) { continue; }

                        // A filled cell fails when it would land past the board's width or height,
                        // or on a board cell that already holds an entity.
                        if (boardIndexX + pieceIndexX >= boardGrid.GetLength(0) ||
                           boardIndexY + pieceIndexY >= boardGrid.GetLength(1) ||
                           boardGrid[boardIndexX + pieceIndexX, boardIndexY + pieceIndexY] != null)
                        {
                            hasValidMove = false;
                        }
                    }
                }

                // Returns at the first origin that fits. A 2x1 piece on a 3x3 board with only
                // (0,0) filled fails at origin (0,0) and succeeds at (0,1). A piece with no filled
                // cells fits at the first origin.
                if (hasValidMove)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Create saveLevel command
    /// </summary>
    public static void CreateSaveLevelCommand()
    {
        var playerContext = Contexts.sharedInstance.player;
        var playerEntity = playerContext.CreateEntity();
        // The flag is put on a new player entity; unlike the board commands, it gets no
        // ExecuteTimer.
        playerEntity.isSaveLevelCommand = true;
    }

    /// <summary>
    /// Destroy the saved level entities
    /// </summary>
    public static void DeleteSavedLevel()
    {
        var playerContext = Contexts.sharedInstance.player;
        var saveLevel = playerContext.GetGroup(PlayerMatcher.SavedLevel);
        var entities = saveLevel.GetEntities();
        // Walks the array returned by GetEntities rather than the group itself, because each
        // Destroy removes an entity from that group.
        for (var i = entities.Length - 1; i >= 0; i--)
        {
            var entity = entities[i];
            entity.Destroy();
        }
    }

    /// <summary>
    /// The distinct colour keys from the level's piece-weight tables, in order of first appearance.
    /// They stay valid while cachedLevelId matches the session's level id.
    /// </summary>
    private static List<int> cachedColors = new List<int>();
    private static string cachedLevelId = null;
    private static void InitLevelColors()
    {
        var gameContext = Contexts.sharedInstance.game;
        // The cache is rebuilt on first use, or whenever the session's levelId differs from the
        // one it was built for.
        if (cachedLevelId == null || !cachedLevelId.Equals(gameContext.gameSession.data.levelId))
        {
            cachedColors.Clear();
            var weights = ConfigManager.GetConfigEntity(gameContext.gameSession.data.levelId).pieceWeights.colors;
            foreach (var weight in weights)
            {
                foreach (var color in weight)
                {
                    if (!cachedColors.Contains(color.Key))
                        cachedColors.Add(color.Key);
                }
            }
            cachedLevelId = gameContext.gameSession.data.levelId;
        }
    }

    public static int GetMaxBlockColorIndex()
    {
        InitLevelColors();
        // Starting at int.MinValue makes the first colour win even if it has no live blocks.
        var maxCount = int.MinValue;
        var gameContext = Contexts.sharedInstance.game;
        var found = 0;
        foreach (var i in cachedColors)
        {
            // Counts only blocks on the board that are not removed from the grid, not destroyed,
            // and have positive health.
            var entities = gameContext.GetEntitiesWithBlockColor(i).Where(e => 
                e.parentGrid.value.isBoard &&
                !e.isRemovedFromGrid &&
                !e.isDestroyed &&
                e.hasHealth &&
                e.health.value > 0).ToList();
            // The strict comparison keeps the earlier colour on a tie: colours [2, 5] with 3
            // blocks each return 2. If no colours are cached, the result is 0.
            if (entities.Count > maxCount)
            {
                maxCount = entities.Count;
                found = i;
            }
        }
        return found;
    }

    public static float GetBoardFillRatio()
    {
        var gameContext = Contexts.sharedInstance.game;
        var gameBoard = gameContext.boardEntity;
        var totalTileCount = 0;
        var occupiedTileCount = 0;
        for (var i = 0; i < gameBoard.grid.array.GetLength(0); i++)
        {
            for (var j = 0; j < gameBoard.grid.array.GetLength(1); j++)
            {
                // Only cells with a tile in bePlaced.tiles count toward the total, so gaps in the
                // board shape are left out of the ratio.
                var tile = gameBoard.bePlaced.tiles[i, j];
                var piece = gameBoard.grid.array[i, j];
                if (tile != null)
                {
                    totalTileCount += 1;
                    if (piece != null)
                    {
                        occupiedTileCount += 1;
                    }
                }
            }
        }
        Dbg.Log($"Board Fill Ratio {occupiedTileCount} : {totalTileCount} = {(float)occupiedTileCount / totalTileCount}");
        // With 10 tiles and 4 of them occupied, this returns 0.4. With no tiles at all, the float
        // division 0/0 gives NaN.
        return (float)occupiedTileCount / totalTileCount;
    }
}
