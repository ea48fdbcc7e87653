/// <summary>
/// Callback that receives a game entity whose parent grid component was removed.
/// </summary>
public interface IParentGridRemovedListener
{
    void OnParentGridRemoved(GameEntity entity);
}
