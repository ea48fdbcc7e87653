/*
 * Unique UI-context marker component with no data that takes part in generated change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(true)]
public class GenericPopupComponent : IComponent
{

}
