/// <summary>
/// Callback taking only the UiEntity, with no value argument.
/// </summary>
public interface ICloseButtonListener
{
    void OnCloseButton(UiEntity entity);
}
