/// <summary>
/// Callback that receives a player entity when it is reported as selected.
/// </summary>
public interface IPlayerSelectedListener
{
    void OnSelected(PlayerEntity entity);
}
