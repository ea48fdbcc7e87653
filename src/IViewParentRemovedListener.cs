/// <summary>
/// Receives the game entity whose view parent was removed.
/// </summary>
public interface IViewParentRemovedListener
{
    void OnViewParentRemoved(GameEntity entity);
}
