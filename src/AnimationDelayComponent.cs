/*
 * Animation-context component holding a single delay duration as a float.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class AnimationDelayComponent : IComponent {

    public float duration;
}
