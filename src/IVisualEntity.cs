/// <summary>
/// Entity access to a visual path: read, check, add, replace and remove.
/// </summary>
public interface IVisualEntity
{
    VisualComponent visual { get; }
    bool hasVisual { get; }

    void AddVisual(string newPath);
    void ReplaceVisual(string newPath);
    void RemoveVisual();
}
