/// <summary>
/// Callback that receives a player entity and a string-to-int dictionary of played levels.
/// </summary>
public interface IPlayedLevelsListener
{
    void OnPlayedLevels(PlayerEntity entity, System.Collections.Generic.Dictionary<string, int> dict);
}
