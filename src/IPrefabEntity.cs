/// <summary>
/// Entity access to a prefab name: read, check, add, replace and remove.
/// </summary>
public interface IPrefabEntity
{
    PrefabComponent prefab { get; }
    bool hasPrefab { get; }

    void AddPrefab(string newName);
    void ReplacePrefab(string newName);
    void RemovePrefab();
}
