/*
 * Unique Game flag component with no fields, named PieceTray.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public class PieceTrayComponent : IComponent {
}
