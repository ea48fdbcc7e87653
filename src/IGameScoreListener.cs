/// <summary>
/// Callback that receives a game entity along with a long score value.
/// </summary>
public interface IGameScoreListener
{
    void OnScore(GameEntity entity, long value);
}
