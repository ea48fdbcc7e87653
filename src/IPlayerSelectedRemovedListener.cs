/// <summary>
/// Receives the player entity whose selection was removed.
/// </summary>
public interface IPlayerSelectedRemovedListener
{
    void OnSelectedRemoved(PlayerEntity entity);
}
