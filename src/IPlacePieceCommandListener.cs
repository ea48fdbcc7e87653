/// <summary>
/// Callback that receives a game entity and a game entity value for the place-piece command.
/// </summary>
public interface IPlacePieceCommandListener
{
    void OnPlacePieceCommand(GameEntity entity, GameEntity value);
}
