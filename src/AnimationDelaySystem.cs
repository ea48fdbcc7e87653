/*
 * Counts down the delay of each running animation by the frame time and removes the delay
 * component once it reaches zero or below, which lets the duration and mecanim systems pick the
 * animation up.
 */
using UnityEngine;
using Entitas;

public class AnimationDelaySystem : IInitializeSystem, IExecuteSystem
{
    AnimationContext animationContext;
    IGroup<AnimationEntity> delayGroup;

	public AnimationDelaySystem(Contexts contexts) {
		animationContext = contexts.animation;
    }

    public void Initialize()
    {
        delayGroup = animationContext.GetGroup(AnimationMatcher.AllOf(AnimationMatcher.AnimationDelay, AnimationMatcher.Animation, AnimationMatcher.Animating));
    }

    public void Execute()
    {
        float dt = Time.deltaTime;
        AnimationEntity[] delayEntities = delayGroup.GetEntities();
        // Iterates a snapshot array, so destroying entities inside the loop does not disturb the
        // iteration.
        for (int i = delayEntities.Length - 1; i >= 0; i--)
        {
            AnimationEntity delayEntity = delayEntities[i];
            // A delay of 0.1 with a 0.16 frame time becomes -0.06 this frame and is only removed
            // on the next frame.
            if (delayEntity.animationDelay.duration > 0)
            {
                delayEntity.animationDelay.duration -= dt;
            }
            else
            {
                delayEntity.RemoveAnimationDelay();
            }
        }
    }
}
