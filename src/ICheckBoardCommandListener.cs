/// <summary>
/// Callback taking only the GameEntity, with no value argument.
/// </summary>
public interface ICheckBoardCommandListener
{
    void OnCheckBoardCommand(GameEntity entity);
}
