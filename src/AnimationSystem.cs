using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.Unity;

/// <summary>
/// Groups new animations into per-branch queues and starts them in order, holding back single
/// animations until their branch is idle.
/// </summary>
public class AnimationSystem : IInitializeSystem, IExecuteSystem, ITearDownSystem {

    readonly AnimationContext animationContext;
    ICollector<AnimationEntity> animationCollector;
    IGroup<AnimationEntity> activeAnimationsGroup;
    AnimationEntity animationQueueEntity;

    public AnimationSystem(Contexts contexts)
    {
        animationContext = contexts.animation;
    }

    public void Initialize()
    {
            animationCollector = animationContext.CreateCollector(AnimationMatcher.Animation.Added());
            animationQueueEntity = animationContext.SetAnimationQueue(new Dictionary<string, Queue<AnimationEntity>>());
            activeAnimationsGroup = animationContext.GetGroup(AnimationMatcher.AllOf(AnimationMatcher.Animating, AnimationMatcher.Animation));
    }

    public void Execute() {
        // For any newly added animations, sort them into a queue based on its 'branch'
        if (animationCollector.count > 0)
        {
            foreach (AnimationEntity e in animationCollector.collectedEntities)
            {
                // Each branch gets its own queue the first time it appears; branches run
                // independently of one another.
                if (!animationQueueEntity.animationQueue.queues.ContainsKey(e.animation.branch))
                {
                    animationQueueEntity.animationQueue.queues.Add(e.animation.branch, new Queue<AnimationEntity>());
                }
                animationQueueEntity.animationQueue.queues[e.animation.branch].Enqueue(e);

                if (e.animation.entity != null)
                {
                    if (e.animation.entity.hasAnimatingEntity)
                    {
                        e.animation.entity.animatingEntity.animationEntities.Add(e);
                    }
                    else
                    {
                        // The first animation on an entity adds the component; later ones go into
                        // the existing list.
                        e.animation.entity.AddAnimatingEntity(new List<AnimationEntity> { e });
                    }
                }
            }
            animationCollector.ClearCollectedEntities();
        }

        // For each branch, enqueue new animations until we hit a 'Single Animation'
        foreach (KeyValuePair<string, Queue<AnimationEntity>> pair in animationQueueEntity.animationQueue.queues){
            // If the current animation in this branch is a 'Single Animation', do not enqueue any animations
            // Or if the next animation is a 'Single Animation', do not enqueue animations when there is an active animation
            while (hasAnimationOnQueue(pair.Key) && 
                (!hasActiveAnimation(pair.Key) || (!isCurrentAnimationSingle(pair.Key) && !isNextAnimationSingle(pair.Key))))
            {
                AnimationEntity tempAnimation = getNextAnimation(pair.Key);
                if (tempAnimation != null && tempAnimation.hasAnimation)
                {
                    // An animation whose owner is gone or no longer tracked is dequeued but never
                    // started.
                    if (tempAnimation.animation.entity != null && tempAnimation.animation.entity.hasAnimatingEntity)
                        tempAnimation.isAnimating = true;
                }
            }
        }
    }

    bool hasAnimationOnQueue(string branch){
        // Only branches that already have a queue are checked, and every one of them is.
        return animationQueueEntity.animationQueue.queues[branch].Count > 0;
    }

    // Checks if the current branch contains an active animation
    bool hasActiveAnimation(string branch){
        foreach (AnimationEntity a in activeAnimationsGroup.GetEntities())
        {
            if (a.animation.branch.Equals(branch))
            {
                return true;
            }
        }
        return false;
    }

    AnimationEntity getNextAnimation(string branch){
        return animationQueueEntity.animationQueue.queues[branch].Dequeue();
    }

    // Checks if the current branch contains a single animation
    bool isCurrentAnimationSingle(string branch){
        foreach (AnimationEntity a in activeAnimationsGroup.GetEntities())
        {
            if (a.animation.branch.Equals(branch) && a.isSingleAnimation)
            {
                return true;
            }
        }
        return false;
    }

    // Checks if the current branch's next animation is a single animation 
    bool isNextAnimationSingle(string branch){
        // Peek is only safe after the count check; an empty queue has no next animation.
        return animationQueueEntity.animationQueue.queues[branch].Count > 0  && animationQueueEntity.animationQueue.queues[branch].Peek().isSingleAnimation;
    }

    public void TearDown()
    {
        animationCollector.ClearCollectedEntities();
        // Deactivating at teardown stops the collector from gathering any further entities.
        animationCollector.Deactivate();
    }
}
