/*
 * Decides whether the player can still move. It reacts to entities that hold both a check-board
 * command and the execute flag, and runs CheckBoard. Then it either ends the session as a loss,
 * with popup, ad, sound, analytics and the saved level deleted, or it queues a save of the level.
 * Each command entity is destroyed afterwards.
 */
using System.Collections.Generic;
using Entitas;
using BrataRen.Framework.Services;
using UnityEngine;

public class CheckBoardSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;
    private readonly PlayerContext playerContext;

    public CheckBoardSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
        playerContext = contexts.player;
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Collected only once Execute is set, so a command still counting down its ExecuteTimer
        // waits.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CheckBoardCommand, GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            Dbg.Log("Running " + Time.frameCount + " >>>" + CheckBoard(), "00BFFF");
            // The loss branch runs only when no remaining piece fits anywhere; an empty tray never
            // reaches it.
            if (!CheckBoard())
            {
                GameServices.Haptic.TriggerHaptic(HapticService.HapticType.MediumImpact);
                    
                gameContext.gameSession.data.endType = "lose";
                gameContext.gameSession.data.isGameEnded = true;

                Main.Instance.menuManager.Present<BrataRen.MenuSystem.FailedPopup>(false);
                GameServices.AdManager.ShowInterstitialWithRules();

                BoardUtils.DeleteSavedLevel();
                GameServices.Audio.PlayEffect(gameContext.gameSession.data.isHighscore?"game_over_hiscore":"game_over");
                AnalyticsUtils.SendEndGameEvent();
            }
            else
            {
                BoardUtils.CreateSaveLevelCommand();
            }
            e.Destroy();
        }
    }

    /// <summary>
    /// Returns true for an empty tray (no undestroyed Piece entities), and otherwise true as soon
    /// as any single piece's grid has an available move. It returns false only when every piece is
    /// blocked.
    /// </summary>
    private bool CheckBoard()
    {
        //Return if there are no pieces on tray
        var grids = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Piece)
            .NoneOf(GameMatcher.Destroyed)).GetEntities();
        if (grids.Length <= 0)
        {
            return true;
        }

        foreach(var pieceEntity in grids)
        {
            //Check each piece grid tiles
            bool canWePlaceOrMove = BoardUtils.CheckPieceForAvailableMove(pieceEntity.grid.array);
            if (canWePlaceOrMove)
            {
                return canWePlaceOrMove;
            }
        }
        return false;
    }
}
