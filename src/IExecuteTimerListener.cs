/// <summary>
/// Callback that receives a game entity along with a float execute-timer value.
/// </summary>
public interface IExecuteTimerListener
{
    void OnExecuteTimer(GameEntity entity, float value);
}
