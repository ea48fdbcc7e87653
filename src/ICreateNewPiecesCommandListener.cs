/// <summary>
/// Callback that receives only the game entity for a create-new-pieces command.
/// </summary>
public interface ICreateNewPiecesCommandListener
{
    void OnCreateNewPiecesCommand(GameEntity entity);
}
