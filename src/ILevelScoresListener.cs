/// <summary>
/// Callback that receives a player entity and its long level scores, keyed by string.
/// </summary>
public interface ILevelScoresListener
{
    void OnLevelScores(PlayerEntity entity, System.Collections.Generic.Dictionary<string, long> values);
}
