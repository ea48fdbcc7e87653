/// <summary>
/// Callback that receives a game entity when it is reported as destroyed.
/// </summary>
public interface IDestroyedListener
{
    void OnDestroyed(GameEntity entity);
}
