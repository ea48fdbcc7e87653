/*
 * Unique UI-context component that holds the string id of the selected item.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class SelectedItemComponent : IComponent
{
	public string id;
}
