/// <summary>
/// Called by CollideEventSystem once canCollide is added and still set.
/// </summary>
public interface ICollideListener
{
    void OnCollide(GameEntity entity);
}
