/// <summary>
/// Receives a game entity and its video tutorial string.
/// </summary>
public interface IVideoTutorialListener
{
    void OnVideoTutorial(GameEntity entity, string value);
}
