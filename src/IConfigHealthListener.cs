/// <summary>
/// Callback that receives a config entity along with an integer health value.
/// </summary>
public interface IConfigHealthListener
{
    void OnHealth(ConfigEntity entity, int value);
}
