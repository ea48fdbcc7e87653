/// <summary>
/// Callback taking a UiEntity and a string as its value.
/// </summary>
public interface IButtonTextListener
{
    void OnButtonText(UiEntity entity, string value);
}
