/*
 * Applies eased transform tweens. Every frame, each active, undelayed animation with a transform
 * animation is evaluated between start and target at currDuration out of duration. The result is
 * written to the animated entity's position, angle or scale.
 */
using UnityEngine;
using Entitas;

public class TransformAnimationSystem
	: IInitializeSystem, IExecuteSystem
{
	readonly AnimationContext animationContext;
	IGroup<AnimationEntity> animationGroup;

	public TransformAnimationSystem(Contexts contexts)
	{
		animationContext = contexts.animation;
	}

	public void Initialize()
	{
		animationGroup = animationContext.GetGroup(
			AnimationMatcher.AllOf(
				AnimationMatcher.TransformAnimation,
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
			// Animation Entity
			// Entity that we are animating
			var entity = e.animation.entity;

			// Animation Component
			var animation = e.animation;

			// Transform Animation Component
			var tAnim = e.transformAnimation;

			var tempVector = Easing.Vector3Tween(
				tAnim.start, tAnim.target,
				animation.currDuration, animation.duration,
				tAnim.easeType);

			// Destroy if object has been destroyed, so we dont have invalid
			// reference.
			if (entity != null)
			{
				// A destroyed target is unlinked from the animation, so this and later frames skip
				// it.
				if(entity.isDestroyed)
				{
					e.animation.entity = null;
					entity = null;
				}
			}

			if (entity != null)
			{
				// The else-if chain applies one kind per frame, checked in the order move, rotate,
				// scale, and only if the entity has that component.
				if (e.isMoveAnimation && entity.hasPosition)
				{
					// Update position
					entity.ReplacePosition(tempVector);
				}
				else if (e.isRotateAnimation && entity.hasAngle)
				{
					// Update angle
					entity.ReplaceAngle(tempVector);
				}
				else if (e.isScaleAnimation && entity.hasScale)
				{
					// Update scale
					entity.ReplaceScale(tempVector);
				}

			}
		}
	}
}
