/// <summary>
/// Callback that receives a game entity along with a visual path string.
/// </summary>
public interface IGameVisualListener
{
    void OnVisual(GameEntity entity, string path);
}
