/// <summary>
/// Callback that receives a game entity and another game entity as its value.
/// </summary>
public interface IControlPlacePieceCommandListener
{
    void OnControlPlacePieceCommand(GameEntity entity, GameEntity value);
}
