/// <summary>
/// Callback that receives a UI entity along with a Unity sprite for its info image.
/// </summary>
public interface IInfoImageListener
{
    void OnInfoImage(UiEntity entity, UnityEngine.Sprite sprite);
}
