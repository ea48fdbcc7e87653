/// <summary>
/// Callback that receives the UI entity for a generic popup notification.
/// </summary>
public interface IGenericPopupListener
{
    void OnGenericPopup(UiEntity entity);
}
