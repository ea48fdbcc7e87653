/// <summary>
/// Callback that receives a game entity and the game entity set as its parent grid.
/// </summary>
public interface IParentGridListener
{
    void OnParentGrid(GameEntity entity, GameEntity value);
}
