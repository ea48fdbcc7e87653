/// <summary>
/// Callback that receives a UI entity along with its info text string.
/// </summary>
public interface IInfoTextListener
{
    void OnInfoText(UiEntity entity, string value);
}
