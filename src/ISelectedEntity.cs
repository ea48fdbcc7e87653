/// <summary>
/// Flag marking an entity as selected, which can be read and written as a bool.
/// </summary>
public interface ISelectedEntity
{
    bool isSelected { get; set; }
}
