/*
 * Animation-context component holding a Mecanim trigger key string for an animation entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Animation]
public class MecanimAnimationComponent : IComponent {

    public string triggerKey;
}
