/*
 * Unique UI-context component that holds info text and takes part in generated change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(true)]
public class InfoTextComponent : IComponent
{
	public string value;
}
