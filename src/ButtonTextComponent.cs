/*
 * Unique UI-context component that stores a button's label text and takes part in generated change
 * events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(true)]
public class ButtonTextComponent : IComponent
{
	public string value;
}
