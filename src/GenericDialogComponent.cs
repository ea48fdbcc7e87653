/*
 * Unique UI-context marker component with no data and no event generation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class GenericDialogComponent : IComponent
{

}
