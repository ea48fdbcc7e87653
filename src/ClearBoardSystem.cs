/*
 * Resolves color matches after blocks are placed. For every executed place-blocks command, it
 * searches outward from each newly placed block for connected blocks of the same color. A group of
 * at least COLOR_MATCH_AMOUNT costs each breakable block one health point, tags each block with
 * the origin, queues the blocks for a damage command and adds to the score. After all commands,
 * one score change is issued, a haptic scaled to it fires, and turn_completed is dispatched.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;
using BrataRen.Framework.Services;

public class ClearBoardSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gameContext;

    public ClearBoardSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.PlaceBlocksCommand, GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        int groupsDestroyed = 0;
        int scoreToAdd = 0;
        
        foreach (var command in entities)
        {
            List<GameEntity> toDamageBlocks = new List<GameEntity>();
            List<GameEntity> placedBlocks = command.placeBlocksCommand.list;
            foreach (var entity in placedBlocks)
            {
                //This block has already been exploded
                if (entity.hasDamagedPosition)
                {
                    // Every block of a found group gets tagged, so later placed blocks of the same
                    // group are skipped and the group is counted once.
                    continue;
                }

                var matches = GridUtils.SearchMatch(gameContext.boardEntity.grid.array, entity.gridPosition.value,
                    IsMatch, false);
                if (matches.Count >= Constants.Game.COLOR_MATCH_AMOUNT)
                {
                    foreach (var pos in matches)
                    {
                        var blockEntity = gameContext.boardEntity.grid.array[pos.x, pos.y];
                        DamageBlock(blockEntity);
                        BoardUtils.AddDamagedPosition(blockEntity, entity.gridPosition.value);
                        // Contains keeps each block once in the damage list even if it is matched
                        // again.
                        if (!toDamageBlocks.Contains(blockEntity))
                        {
                            toDamageBlocks.Add(blockEntity);
                        }
                    }

                    // Summed per group and multiplied by groupsDestroyed only after all commands,
                    // so the whole batch's group count scales every group's score.
                    scoreToAdd += PlayerUtils.CalculateScore(matches.Count);
                    groupsDestroyed++;
                    gameContext.gameSession.data.groupsDestroyed++;
                }
            }
            
            //Play sound per loop
            if (toDamageBlocks.Count > 0)
            {
                GameServices.Audio.PlayRandomEffectFromGroup("line_cleared");
            }
            
            //Force concurrent animation events for each command item
            BoardUtils.AddDamageBlocksCommand(gameContext, toDamageBlocks);
        }

        //Add new command to execute score changes
        gameContext.CreateEntity().AddChangeScoreCommand(scoreToAdd * groupsDestroyed);
        // Haptic strength follows the total: up to 10 is light, 11 to 15 medium, above 15 heavy.
        // E.g. two groups scoring 5 and 6 give (5 + 6) × 2 = 22, which is heavy.
        if (scoreToAdd > 0)
        {
            if(scoreToAdd * groupsDestroyed <= 10)
            {
                GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            }
            else if (scoreToAdd * groupsDestroyed > 10 && scoreToAdd * groupsDestroyed <= 15)
            {
                GameServices.Haptic.TriggerHaptic(HapticService.HapticType.MediumImpact);
            }
            else
            {
                GameServices.Haptic.TriggerHaptic(HapticService.HapticType.HeavyImpact);
            }
            
        }
        //Destroy all commands list
        gameContext.RemovePlaceBlocksCommand();
        // Dispatched once per batch, even when nothing matched.
        BrataRen.Framework.Core.EventSystem.EventDispatcher.DispatchEvent("turn_completed", null);
    }

    bool IsMatch(object e1, object e2)
    {
        // Empty cells never match, so the search cannot spread across gaps.
        if (e1 == null || e2 == null)
        {
            return false;
        }

        return ((GameEntity) e1).blockColor.index == ((GameEntity) e2).blockColor.index;
    }

    void DamageBlock(GameEntity blockEntity)
    {
        // Non-breakable blocks keep their health but are still tagged and passed to the damage
        // command.
        if (blockEntity.isBreakable)
        {
            blockEntity.ReplaceHealth(blockEntity.health.value - 1);
        }
    }
}
