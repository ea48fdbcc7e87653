using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Unique in Ui; listeners are notified when the title text changes.
/// </summary>
[Ui, Unique, Event(true)]
public class TitleTextComponent : IComponent
{
	public string value;
}
