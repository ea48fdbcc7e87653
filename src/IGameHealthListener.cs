/// <summary>
/// Callback that receives a game entity along with an integer health value.
/// </summary>
public interface IGameHealthListener
{
    void OnHealth(GameEntity entity, int value);
}
