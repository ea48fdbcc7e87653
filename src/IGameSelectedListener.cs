/// <summary>
/// Callback that receives a game entity when it is reported as selected.
/// </summary>
public interface IGameSelectedListener
{
    void OnSelected(GameEntity entity);
}
