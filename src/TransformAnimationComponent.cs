/*
 * Animation start and target vectors plus the Easing function to apply.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class TransformAnimationComponent : IComponent {

    public UnityEngine.Vector3 start;
    public UnityEngine.Vector3 target;
    public Easing.Functions easeType;
}
