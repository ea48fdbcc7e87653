/*
 * Runs every frame while a game session exists, adding the frame time to the session duration and
 * driving three idle checks. A latch waits for executing or timed commands to appear, and once
 * they and all animations have finished it queues one board check. The tray is refilled when it is
 * empty and no command is pending. The session becomes scorable when both commands and animations
 * are idle.
 */
using UnityEngine;
using Entitas;

public class CheckMoveSystem : IInitializeSystem, IExecuteSystem
{
	GameContext gameContext;
	AnimationContext animationContext;
	IGroup<GameEntity> commandGroup;
	IGroup<AnimationEntity> animationGroup;
	bool canCheckBoard;

	public void Initialize()
	{
		gameContext = Contexts.sharedInstance.game;
		animationContext = Contexts.sharedInstance.animation;
		commandGroup = gameContext
			.GetGroup(
				GameMatcher.AnyOf(
					GameMatcher.Execute, GameMatcher.ExecuteTimer)
					.NoneOf(GameMatcher.CheckBoardCommand));
		animationGroup = animationContext.GetGroup(AnimationMatcher.Animation);
	}

	public void Execute()
	{
		// Return
		if(!gameContext.hasGameSession)
		{
			canCheckBoard = false;
			return;
		}

		float dt = Time.deltaTime;
		gameContext.gameSession.data.duration += dt;

		CheckBoard();
		CheckPieceTray();
		CheckScorable();
	}

	void CheckBoard()
	{
		// CheckBoardCommand is excluded from the group, so the check's own command cannot re-arm
		// the latch after every check.
		if (!canCheckBoard && commandGroup.GetEntities().Length > 0)
		{
			canCheckBoard = true;
		}
		else if (canCheckBoard && commandGroup.GetEntities().Length <= 0 
			&& animationGroup.GetEntities().Length == 0)
		{
			canCheckBoard = false;
			BoardUtils.AddCheckBoardCommand(gameContext);
		}
	}

	void CheckPieceTray()
	{
		if (gameContext.isPieceTray && commandGroup.GetEntities().Length <= 0 && IsPieceTrayEmpty())
		{
			BoardUtils.AddCreatePiecesCommand(gameContext);
		}
	}

	void CheckScorable()
	{
		if (!gameContext.gameSessionEntity.isScorable && commandGroup.GetEntities().Length == 0 && animationGroup.GetEntities().Length == 0)
		{
			Dbg.Log("Running " + GetType().Name + " " + Time.frameCount + " scorable true", "00BFFF");
			gameContext.gameSessionEntity.isScorable = true;
		}
	}

	/// <summary>
	/// Any non-null slot means the tray still holds a piece.
	/// </summary>
	bool IsPieceTrayEmpty()
	{
		var entity = gameContext.pieceTrayEntity;
		GameEntity[,] grid = entity.grid.array;

		for (int y = 0; y < grid.GetLength(0); y++)
		{
			for (int x = 0; x < grid.GetLength(1); x++)
			{
				if (grid[y, x] != null)
				{
					return false;
				}
			}
		}

		return true;
	}
}
