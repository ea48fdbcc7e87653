/*
 * Game-context component listing the animation entities attached to an entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Game]
public class AnimatingEntityComponent : IComponent {

    public List<AnimationEntity> animationEntities;
}
