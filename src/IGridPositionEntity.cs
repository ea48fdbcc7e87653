/// <summary>
/// Entity contract to read, add, replace or remove an IntVector2 grid position.
/// </summary>
public interface IGridPositionEntity
{
    GridPositionComponent gridPosition { get; }
    bool hasGridPosition { get; }

    void AddGridPosition(IntVector2 newValue);
    void ReplaceGridPosition(IntVector2 newValue);
    void RemoveGridPosition();
}
