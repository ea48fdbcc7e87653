/// <summary>
/// Callback taking a UiEntity and a UnityAction as its value.
/// </summary>
public interface IButtonActionListener
{
    void OnButtonAction(UiEntity entity, UnityEngine.Events.UnityAction value);
}
