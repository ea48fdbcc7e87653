/*
 * Starts mecanim animations. Each animation entity that newly enters the running, undelayed
 * mecanim group has its trigger key written to the target game entity's Mecanim component. Because
 * the collector sees entry into the group, a delayed animation is handled once its delay is
 * removed.
 */
using Entitas;
using Entitas.Unity;

public class MecanimAnimationSystem : IInitializeSystem, IExecuteSystem, ITearDownSystem
{

    readonly AnimationContext animationContext;
    ICollector<AnimationEntity> animationCollector;

    public MecanimAnimationSystem(Contexts contexts)
    {
        animationContext = contexts.animation;
    }

    public void Initialize()
    {
        animationCollector = animationContext.GetGroup(AnimationMatcher.AllOf(AnimationMatcher.MecanimAnimation, AnimationMatcher.Animation, AnimationMatcher.Animating).NoneOf(AnimationMatcher.AnimationDelay)).CreateCollector();
    }

    public void Execute()
    {
        if (animationCollector.count > 0)
        {
            foreach (AnimationEntity entity in animationCollector.collectedEntities)
            {
                if (entity.animation.entity.hasMecanim)
                {
                    // Replace is used when the component already exists, so a new key overwrites
                    // the old one.
                    entity.animation.entity.ReplaceMecanim(entity.mecanimAnimation.triggerKey);
                }
                else
                {
                    entity.animation.entity.AddMecanim(entity.mecanimAnimation.triggerKey);
                }
            }
            animationCollector.ClearCollectedEntities();
        }
    }

    public void TearDown()
    {
        animationCollector.ClearCollectedEntities();
        animationCollector.Deactivate();
    }
}
