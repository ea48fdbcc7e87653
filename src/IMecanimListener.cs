/// <summary>
/// Callback that receives a game entity along with a string key for a Mecanim animator.
/// </summary>
public interface IMecanimListener
{
    void OnMecanim(GameEntity entity, string key);
}
