/// <summary>
/// Callback that receives a game entity when its selected flag is removed.
/// </summary>
public interface IGameSelectedRemovedListener
{
    void OnSelectedRemoved(GameEntity entity);
}
