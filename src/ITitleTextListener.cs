/// <summary>
/// Receives a UI entity and its new title text.
/// </summary>
public interface ITitleTextListener
{
    void OnTitleText(UiEntity entity, string value);
}
