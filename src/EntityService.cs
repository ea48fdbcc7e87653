/*
 * Builds game-context entities for the board, its tiles, pieces with their blocks, the piece tray
 * and block particles. Sizes and origins come from config entities looked up by id. Initialize
 * must be called with the contexts before any Create method. Each created block is written into
 * its parent's grid array, so a parent needs its grid before blocks are made. Pieces copy their
 * config block layout, turn it a number of counter-clockwise quarter turns, and then build one
 * block per occupied cell.
 */
using Entitas;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntityService
{
	/// <summary>
	/// Shared instance; RotateAndCreatePiece creates blocks through it rather than through this.
	/// </summary>
	public static EntityService singleton = new EntityService();
	private Contexts _contexts;

	public EntityService()
	{

	}

	public void Initialize(Contexts contexts)
	{
		_contexts = contexts;
	}

	public GameEntity CreateBoard(IntVector2 gridSize, List<PieceConfigBlock> tiles)
	{
		GameEntity board = _contexts.game.CreateEntity();
		// The id "board" is also the key for the config lookup below, so a config entity with that
		// id must be loaded.
		board.AddId("board");
		board.isBoard = true;
		board.AddGridSize(gridSize);
		board.AddGrid(new GameEntity[gridSize.x, gridSize.y]);
		// bePlaced holds the tile entities, while grid stays empty for blocks placed later.
		board.AddBePlaced(new GameEntity[gridSize.x, gridSize.y]);
		board.AddPrefab("Prefabs/GameElement");
		for (int x = 0; x < gridSize.x; x++)
		{
			for (int y = 0; y < gridSize.y; y++)
			{
				// Each tile type comes from the optional tile list; cells without an entry default
				// to "normal_tile".
				board.bePlaced.tiles[x, y] = CreateTile(board, new IntVector2 (x, y), GetTile(tiles, x, y));
			}
		}
		ConfigEntity configEntity = ConfigManager.GetConfigEntity(board.id.value);
		board.AddPosition(configEntity.gridConfig.origin);
		return board;
	}

	/// <summary>
	/// Linear search returning the first block at (x, y); a null list or no match gives
	/// "normal_tile".
	/// </summary>
	private string GetTile(List<PieceConfigBlock> tiles, int x, int y)
	{
		if (tiles != null)
		{
			foreach (PieceConfigBlock block in tiles)
			{
				if (block.position.x == x && block.position.y == y)
				{
					return block.type;
				}
			}
		}
		return "normal_tile";
	}

	public GameEntity CreateTile(GameEntity board, IntVector2 position, string tileId)
	{
		// Looks up the tile's own config by type id, which must exist for its prefab name; its
		// position uses the board's grid config instead.
		ConfigEntity configEntity = ConfigManager.GetConfigEntity(tileId);
		GameEntity tile = _contexts.game.CreateEntity();
		tile.AddId("tile");
		tile.isTile = true;
		tile.canCollide = true;
		tile.AddGridPosition(position);
		tile.AddParentGrid(board);
		tile.AddPrefab(configEntity.prefab.name);
		// Cell count comes from the board's grid array, whose size equals the board's grid size.
		IntVector2 itemSize = new IntVector2(board.grid.array.GetLength(0), board.grid.array.GetLength(1));
		GridConfigComponent gridConfigEntity = board.GetConfigEntity().gridConfig;
		tile.AddPosition(GridUtils.GetLocalGridPosition(itemSize, gridConfigEntity, position));
		return tile;
	}

	public GameEntity CreateBlock(GameEntity parent, string type, IntVector2 gridPos, int colorIndex = 0)
	{
		GameEntity block = _contexts.game.CreateEntity();
		block.AddId(type);
		ConfigEntity configEntity = ConfigManager.GetConfigEntity(type);
		// Health is added only for breakable block types, so only those configs need a health
		// component.
		block.isBreakable = configEntity.isBreakable;
		if (block.isBreakable)
		{
			block.AddHealth(configEntity.health.value);
		}
		block.isScorable = true;
		block.AddPrefab(configEntity.prefab.name);
		block.isBlock = true;
		block.AddParentGrid(parent);
		block.AddGridPosition(gridPos);
		IntVector2 itemSize = new IntVector2(parent.grid.array.GetLength(0), parent.grid.array.GetLength(1));
		// The parent must have an id with a loaded config carrying a grid config, such as "piece"
		// for pieces.
		GridConfigComponent gridConfigEntity = parent.GetConfigEntity().gridConfig;
		block.AddPosition(GridUtils.GetLocalGridPosition(itemSize, gridConfigEntity, gridPos));
		block.AddScale(Vector3.one);
		block.AddBlockColor(colorIndex);
		// Overwrites whatever was in that cell of the parent grid.
		parent.grid.array[gridPos.x, gridPos.y] = block;
		return block;
	}

	/// <summary>
	/// A negative rotation picks a random quarter-turn count.
	/// </summary>
	public GameEntity CreatePiece(ConfigEntity pieceConfigEntity, GameEntity trayEntity, IntVector2 gridPos, List<int> colors, int rotation = -1)
	{
		GameEntity pieceEntity = _contexts.game.CreateEntity();
		pieceEntity.AddId("piece");
		pieceEntity.AddPrefab("Prefabs/Piece");
		pieceEntity.AddPiece(pieceConfigEntity.id.value);
		pieceEntity.isBlock = true;
		pieceEntity.canCollide = true;
		pieceEntity.canDrag = true;
		pieceEntity.AddScale(Vector3.one * Constants.Game.PIECE_SCALE);
		pieceEntity.AddGridPosition(gridPos);
		pieceEntity.AddParentGrid(trayEntity);
		IntVector2 itemSize = new IntVector2(trayEntity.grid.array.GetLength(0), trayEntity.grid.array.GetLength(1));
		// Position in the tray uses the tray's grid config, while the piece's own grid is added in
		// RotateAndCreatePiece before its blocks are created.
		GridConfigComponent gridConfigEntity = trayEntity.GetConfigEntity().gridConfig;
		pieceEntity.AddPosition(GridUtils.GetLocalGridPosition(itemSize, gridConfigEntity, gridPos));
		pieceEntity = RotateAndCreatePiece(pieceConfigEntity, pieceEntity, colors, rotation);
		return pieceEntity;
	}

	private GameEntity RotateAndCreatePiece(ConfigEntity pieceConfigEntity, GameEntity pieceEntity, List<int> colors, int rotation)
	{
		IntVector2 size = pieceConfigEntity.pieceConfig.size;
		PieceConfigBlock[,] pieceBlocks = new PieceConfigBlock[size.x, size.y];
		foreach (PieceConfigBlock block in pieceConfigEntity.pieceConfig.blocks)
		{
			// Copies each config block so the rotation, which rewrites positions, leaves the
			// shared config data unchanged.
			pieceBlocks[block.position.x, block.position.y] = new PieceConfigBlock();
			pieceBlocks[block.position.x, block.position.y].type = block.type;
			pieceBlocks[block.position.x, block.position.y].position = new IntVector2(block.position.x, block.position.y);
		}

		if (rotation < 0)
			rotation = UnityEngine.Random.Range(0, 4);

		for (int i = 0; i < rotation; i++)
		{
			pieceBlocks = RotateMatrixCounterClockwise(pieceBlocks);
		}

		// Stores the number of counter-clockwise quarter turns applied.
		pieceEntity.AddPieceRotation(rotation);
		// Size is read after rotating, since odd turns swap width and height, for example 2x3
		// becomes 3x2.
		size = new IntVector2(pieceBlocks.GetLength(0), pieceBlocks.GetLength(1));
		pieceEntity.AddGridSize(size);
		pieceEntity.AddGrid(new GameEntity[size.x, size.y]);
		int colorIndex = 0;
		// The foreach walks the second index fastest, so colors[i] goes to the i-th occupied cell
		// in that order, and cells past the end of the list get color 0.
		foreach (PieceConfigBlock block in pieceBlocks)
		{
			if (block != null)
			{
				int colorId = colorIndex < colors.Count ? colors[colorIndex] : 0;
				EntityService.singleton.CreateBlock(pieceEntity, block.type, block.position, colorId);
				colorIndex++;
			}
		}

		return pieceEntity;
	}

	/// <summary>
	/// Builds a matrix with swapped dimensions where old[x, y] moves to new[h-1-y, x], h being old
	/// GetLength(1). Example: in a 2x3 matrix, the cell (1,0) moves to (2,1) of the 3x2 result, and
	/// its position field is set to match.
	/// </summary>
	private PieceConfigBlock[,] RotateMatrixCounterClockwise(PieceConfigBlock[,] oldMatrix)
	{
		PieceConfigBlock[,] newMatrix = new PieceConfigBlock[oldMatrix.GetLength(1), oldMatrix.GetLength(0)];
		int newColumn, newRow = 0;
		// Walking old columns from last to first fills new rows from 0 upward, which is the
		// counter-clockwise turn.
		for (int oldColumn = oldMatrix.GetLength(1) - 1; oldColumn >= 0; oldColumn--)
		{
			newColumn = 0;
			for (int oldRow = 0; oldRow < oldMatrix.GetLength(0); oldRow++)
			{
				newMatrix[newRow, newColumn] = oldMatrix[oldRow, oldColumn];
				if(newMatrix[newRow, newColumn] != null)
				{
					newMatrix[newRow, newColumn].position = new IntVector2(newRow, newColumn);
				}
				newColumn++;
			}
			newRow++;
		}
		return newMatrix;
	}

	public GameEntity CreatePieceTray()
	{
		GameEntity pieceTray = _contexts.game.CreateEntity();
		pieceTray.AddId("pieceTray");
		pieceTray.isPieceTray = true;
		// Tray is always 3 cells by 1; position comes from the config with id "pieceTray".
		IntVector2 trayGridSize = new IntVector2(3, 1);
		pieceTray.AddGridSize(trayGridSize);
		pieceTray.AddGrid(new GameEntity[trayGridSize.x, trayGridSize.y]);
		pieceTray.AddPrefab("Prefabs/GameElement");
		pieceTray.AddPosition(pieceTray.GetConfigEntity().gridConfig.origin);
		return pieceTray;
	}

	public GameEntity CreateBlockParticle(Vector3 start, string path, float duration = 0.33f)
	{
		GameEntity blockParticle = _contexts.game.CreateEntity();
		// Requires a board entity with a view, because the particle is parented to its game
		// object.
		blockParticle.AddViewParent(_contexts.game.boardEntity.view.controller.gameObject);
		blockParticle.AddPrefab(path);
		blockParticle.AddPosition(start);
		blockParticle.AddScale(Vector3.one);
		AnimationEntity animationEntity = _contexts.animation.CreateEntity();
		// Creates a separate animation entity that drives the particle for the given duration.
		animationEntity.AddAnimation(blockParticle, duration, 0f, true, null, "default");
		return blockParticle;
	}
}
