/// <summary>
/// Callback that receives a game entity and a list of game entities for placing blocks.
/// </summary>
public interface IPlaceBlocksCommandListener
{
    void OnPlaceBlocksCommand(GameEntity entity, System.Collections.Generic.List<GameEntity> list);
}
