/*
 * Each frame, reports an eased float between from and to for every active, undelayed value
 * animation through its onUpdate callback.
 */
using UnityEngine;
using Entitas;

public class ValueAnimationSystem 
	: IInitializeSystem, IExecuteSystem
{
	readonly AnimationContext animationContext;
	IGroup<AnimationEntity> animationGroup;

	public ValueAnimationSystem(Contexts contexts)
	{
		animationContext = contexts.animation;
	}

	public void Initialize()
	{
		animationGroup = animationContext.GetGroup(
			AnimationMatcher.AllOf(
				AnimationMatcher.ValueAnimation,
				AnimationMatcher.Animation,
				AnimationMatcher.Animating
			).NoneOf(
				AnimationMatcher.AnimationDelay
			));
	}

	public void Execute()
	{
		var entities = animationGroup.GetEntities();
		foreach (var e in entities)
		{
			// Calculate percentage
			float n = e.animation.currDuration / e.animation.duration;
			float v = e.valueAnimation.to;

			// From a progress of 1 on, the exact target is reported; zero duration lands here too,
			// since the division yields infinity or NaN. E.g. from 0 to 10 with an easing of 0.5
			// gives 5.
			if (n < 1f)
			{
				// v = from + ((to - from) * easing(percent))
				float stepValue = (e.valueAnimation.to - e.valueAnimation.from)
					* Easing.Interpolate(n, e.valueAnimation.easeType);

				v = e.valueAnimation.from + stepValue;
			}

			// Set value
			e.valueAnimation.onUpdate(v);
		}
	}
}
