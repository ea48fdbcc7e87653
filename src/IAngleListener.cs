/// <summary>
/// Called by AngleEventSystem with the entity and its current angle Vector3.
/// </summary>
public interface IAngleListener
{
    void OnAngle(GameEntity entity, UnityEngine.Vector3 value);
}
