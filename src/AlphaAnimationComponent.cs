/*
 * Animation-context component storing the start and target alpha values.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class AlphaAnimationComponent : IComponent {

    public float start;
    public float target;
}
