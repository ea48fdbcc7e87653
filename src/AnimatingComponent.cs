/*
 * Animation-context flag component with no fields, named Animating.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class AnimatingComponent : IComponent {
}
