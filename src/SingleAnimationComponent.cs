/*
 * Animation-context flag component with no fields, named SingleAnimation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class SingleAnimationComponent : IComponent {
}
