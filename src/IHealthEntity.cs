/// <summary>
/// Entity contract to read, add, replace or remove an integer health component.
/// </summary>
public interface IHealthEntity
{
    HealthComponent health { get; }
    bool hasHealth { get; }

    void AddHealth(int newValue);
    void ReplaceHealth(int newValue);
    void RemoveHealth();
}
