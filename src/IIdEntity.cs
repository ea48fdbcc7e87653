/// <summary>
/// Entity contract to read, add, replace or remove a string id component.
/// </summary>
public interface IIdEntity
{
    IdComponent id { get; }
    bool hasId { get; }

    void AddId(string newValue);
    void ReplaceId(string newValue);
    void RemoveId();
}
