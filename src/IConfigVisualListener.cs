/// <summary>
/// Callback that receives a config entity along with a visual path string.
/// </summary>
public interface IConfigVisualListener
{
    void OnVisual(ConfigEntity entity, string path);
}
