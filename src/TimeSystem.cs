/*
 * Adds the frame's unscaled delta to every player entity's Time component, then zeroes it during
 * cleanup. Between Execute and Cleanup, the value is only this frame's delta, not a running total.
 */
using Entitas;
using UnityEngine;

public class TimeSystem : IInitializeSystem, IExecuteSystem, ICleanupSystem
{
	private PlayerContext playerContext;
	private IGroup<PlayerEntity> timeGroup;


	public TimeSystem(Contexts contexts)
	{
		this.playerContext = contexts.player;
	}


	public void Initialize()
	{
		// The group is fetched here, so Initialize must run before Execute or Cleanup.
		this.timeGroup = this.playerContext.GetGroup(PlayerMatcher.Time);
	}


	public void Execute()
	{
		var deltaTime = Time.unscaledDeltaTime;

		foreach (var entity in this.timeGroup)
		{
			entity.ReplaceTime(entity.time.value + deltaTime);
		}
	}


	public void Cleanup()
	{
		foreach (var entity in this.timeGroup)
		{
			entity.ReplaceTime(0);
		}
	}
}
