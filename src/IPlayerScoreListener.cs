/// <summary>
/// Callback that receives a player entity along with its long score value.
/// </summary>
public interface IPlayerScoreListener
{
    void OnScore(PlayerEntity entity, long value);
}
