/*
 * Applies ChangeScoreCommand entities to the game session's score one by one and destroys each
 * command. When the running score passes the stored high score, it records a new level high score.
 * The first time this happens in a session, it flags the session and plays the hiscore feedback if
 * an earlier high score existed.
 */
using System.Collections.Generic;

using Entitas;
using BrataRen.Framework.Services;

public class ScoreSystem : ReactiveSystem<GameEntity>
{
    private readonly PlayerContext playerContext;
    private readonly GameContext gameContext;

    public ScoreSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
        playerContext = contexts.player;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.ChangeScoreCommand);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasChangeScoreCommand;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        GameEntity gameSessionEntity = gameContext.gameSessionEntity;

        foreach (GameEntity entity in entities)
        {
            if (gameContext.hasGameSession)
            {
                // Until LoadLevelSystem marks the session scorable, commands are consumed without
                // changing the score.
                if (gameContext.gameSessionEntity.isScorable)
                {
                    gameSessionEntity.ReplaceScore(gameSessionEntity.score.value + entity.changeScoreCommand.value);

                    long maxScore = PlayerUtils.GetHiScore();
                    // With high score 100 and score 95 + 10 = 105, the high score becomes 105 and
                    // feedback plays once, since isHighscore blocks repeats.
                    if (gameSessionEntity.score.value > maxScore)
                    {
                        SetLevelHiScore(gameSessionEntity.score.value);

                        if (!gameContext.gameSession.data.isHighscore)
                        {
                            gameContext.gameSession.data.isHighscore = true;

                            if (maxScore > 0)
                            {
                                GameServices.Haptic.TriggerHaptic(BrataRen.Framework.Services.HapticService.HapticType.Failure);
                                GameServices.Audio.PlayEffect("hiscore");
                            }
                        }
                    }
                }

                gameContext.gameSession.data.score = gameContext.gameSessionEntity.score.value;
            }

            entity.Destroy();
        }
    }

    private void SetLevelHiScore(long score)
    {
        Dictionary<string, long> levelScoresValues = playerContext.levelScores.values;

        if (!levelScoresValues.ContainsKey("default"))
        {
            levelScoresValues.Add("default", 0);
        }

        // The same dictionary is edited and then passed to ReplaceLevelScores, so the change
        // raises a replaced event.
        levelScoresValues["default"] = score;
        playerContext.ReplaceLevelScores(levelScoresValues);
    }
}
