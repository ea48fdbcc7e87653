/*
 * Advances the elapsed time of each running, undelayed animation and finishes it once that time
 * passes the set duration. Finishing optionally flags the target for destruction, invokes the
 * completion callback, unlinks the animation from the target's list and destroys it. The target
 * loses its AnimatingEntity component when its last animation is unlinked.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.Unity;

public class AnimationDurationSystem : IInitializeSystem, IExecuteSystem
{
    AnimationContext animationContext;
    IGroup<AnimationEntity> animationGroup;

	public AnimationDurationSystem(Contexts contexts) {
        animationContext = contexts.animation;
    }

    public void Initialize()
    {
        animationGroup = animationContext.GetGroup(AnimationMatcher.AllOf(AnimationMatcher.Animation, AnimationMatcher.Animating).NoneOf(AnimationMatcher.AnimationDelay));
    }

    public void Execute()
    {
        float dt = Time.deltaTime;
        AnimationEntity[] animationEntities = animationGroup.GetEntities();
        for (int i = animationEntities.Length - 1; i >= 0; i--)
        {
            AnimationEntity animationEntity = animationEntities[i];
            // The test is inclusive: with duration 0.5, an elapsed 0.5 still gains time, and
            // completion happens on the frame after elapsed exceeds 0.5.
            if (animationEntity.animation.currDuration <= animationEntity.animation.duration)
            {
                animationEntity.animation.currDuration += dt;
            }
            else
            {
                if (animationEntity.animation.destroyOnComplete && animationEntity.animation.entity != null)
                {
                    animationEntity.animation.entity.isDestroyed = true;
                }

                if (animationEntity.animation.onComplete != null)
                {
                    animationEntity.animation.onComplete();
                }

                if (animationEntity.animation.entity != null && animationEntity.animation.entity.hasAnimatingEntity)
                {
                    // The entry is removed before the component, so the cleanup system, which
                    // destroys everything left in the list, does not also destroy this animation.
                    animationEntity.animation.entity.animatingEntity.animationEntities.Remove(animationEntity);
                    if (animationEntity.animation.entity.animatingEntity.animationEntities.Count == 0)
                        animationEntity.animation.entity.RemoveAnimatingEntity();
                }
                
                animationEntity.Destroy();

            }
        }
    }
}
