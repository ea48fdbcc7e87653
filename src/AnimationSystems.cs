/*
 * Groups the animation systems: queueing runs first, then delay countdown, duration tracking, the
 * transform, value and mecanim systems, and cleanup last.
 */
using Entitas;

public class AnimationSystems : Feature
{
    public AnimationSystems(Contexts contexts)
    {
        Add(new AnimationSystem(contexts));
        Add(new AnimationDelaySystem(contexts));
        Add(new AnimationDurationSystem(contexts));
        Add(new TransformAnimationSystem(contexts));
        Add(new ValueAnimationSystem(contexts));
        Add(new MecanimAnimationSystem(contexts));
        Add(new AnimationCleanupSystem(contexts));
    }
}
