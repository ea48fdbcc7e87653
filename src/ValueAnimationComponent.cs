/*
 * Animation float range with an easing type and a callback receiving float values.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class ValueAnimationComponent : IComponent {

    public float from;
    public float to;
    public Easing.Functions easeType;
    public System.Action<float> onUpdate;
}
