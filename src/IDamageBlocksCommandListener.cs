/// <summary>
/// Callback that receives a game entity and a list of game entities for damaging blocks.
/// </summary>
public interface IDamageBlocksCommandListener
{
    void OnDamageBlocksCommand(GameEntity entity, System.Collections.Generic.List<GameEntity> list);
}
