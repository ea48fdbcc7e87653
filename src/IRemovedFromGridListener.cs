/// <summary>
/// Receives the game entity that was removed from the grid.
/// </summary>
public interface IRemovedFromGridListener
{
    void OnRemovedFromGrid(GameEntity entity);
}
