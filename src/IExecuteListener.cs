/// <summary>
/// Callback that receives a game entity when its execute event is reported.
/// </summary>
public interface IExecuteListener
{
    void OnExecute(GameEntity entity);
}
