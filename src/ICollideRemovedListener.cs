/// <summary>
/// Callback that receives a game entity when a collide removal is reported.
/// </summary>
public interface ICollideRemovedListener
{
    void OnCollideRemoved(GameEntity entity);
}
