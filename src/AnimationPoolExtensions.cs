/*
 * Factory extensions that describe animations as entities in the animation context. Each method
 * creates one animation entity. It calls AddAnimation with the target entity, duration, a starting
 * value of 0, the destroy flag, the callback and a branch name. It then adds a component and flag
 * for the kind of animation, and a delay component only when the delay is positive. The entity is
 * returned so callers can attach more components or keep a reference.
 */
using static Easing;
using UnityEngine;
using System;

public static class AnimationPoolExtensions
{
	/// <summary>
	/// Makes a zero-length marker animation. Its target is a fresh, empty game entity, it is
	/// flagged single, and destroyOnComplete is passed as true. A positive delay makes it finish
	/// later on the given branch.
	/// </summary>
	public static AnimationEntity CreateAnimationCheckpoint(this AnimationContext context, float delay = 0f, string branch = "default")
	{
		var target = Contexts.sharedInstance.game.CreateEntity();
		var entity = context.CreateEntity();
		entity.AddAnimation(target, 0f, 0, true, null, branch);
		entity.isSingleAnimation = true;
		// A delay of zero or less adds no AnimationDelay component at all, rather than a zero
		// delay.
		if (delay > 0)
		{
			entity.AddAnimationDelay(delay);
		}
		return entity;
	}
	
	/// <summary>
	/// start and target are positions passed to a TransformAnimation; the isMoveAnimation flag
	/// tells them apart from scale and rotate animations, which use the same component.
	/// </summary>
	public static AnimationEntity CreateMoveAnimation(
		this GameEntity entity,
		Vector3 start, Vector3 target, float duration, float delay = 0f, 
		bool isSingle = false, bool destroyOnComplete = false, Action onComplete = null, Functions easeType = Functions.Linear,
		string branch = "default")
	{
		var anim = Contexts.sharedInstance.animation.CreateEntity();
		anim.AddAnimation(entity, duration, 0, destroyOnComplete, onComplete, branch);
		anim.AddTransformAnimation(start, target, easeType);
		anim.isMoveAnimation = true;
		anim.isSingleAnimation = isSingle;
		if (delay > 0)
		{
			anim.AddAnimationDelay(delay);
		}
		return anim;
	}

	public static AnimationEntity CreateScaleAnimation(
		this GameEntity entity,
		Vector3 start, Vector3 target, float duration, float delay = 0f, 
		bool isSingle = false, bool destroyOnComplete = false, Action onComplete = null, Functions easeType = Functions.Linear,
		string branch = "default")
	{
		var anim = Contexts.sharedInstance.animation.CreateEntity();
		anim.AddAnimation(entity, duration, 0, destroyOnComplete, onComplete, branch);
		anim.AddTransformAnimation(start, target, easeType);
		anim.isScaleAnimation = true;
		anim.isSingleAnimation = isSingle;
		if (delay > 0)
		{
			anim.AddAnimationDelay(delay);
		}
		return anim;
	}

	/// <summary>
	/// Stores only the trigger key. Duration sets how long the animation entity lives; it is not
	/// read from the Animator.
	/// </summary>
	public static AnimationEntity CreateMecanimAnimation(
		this GameEntity entity,
		string triggerKey, float duration, float delay = 0f, 
		bool isSingle = false, bool destroyOnComplete = false, Action onComplete = null,
		string branch = "default")
	{
		var anim = Contexts.sharedInstance.animation.CreateEntity();
		anim.AddAnimation(entity, duration, 0, destroyOnComplete, onComplete, branch);
		anim.AddMecanimAnimation(triggerKey);
		anim.isScaleAnimation = true;
		anim.isSingleAnimation = isSingle;
		if (delay > 0)
		{
			anim.AddAnimationDelay(delay);
		}
		return anim;
	}

	public static AnimationEntity CreateRotateAnimation(
		this GameEntity entity,
		Vector3 start, Vector3 target, float duration, float delay = 0f, 
		bool isSingle = false, bool destroyOnComplete = false, Action onComplete = null, Functions easeType = Functions.Linear,
		string branch = "default")
	{
		var anim = Contexts.sharedInstance.animation.CreateEntity();
		anim.AddAnimation(entity, duration, 0, destroyOnComplete, onComplete, branch);
		anim.AddTransformAnimation(start, target, easeType);
		anim.isRotateAnimation = true;
		anim.isSingleAnimation = isSingle;
		if (delay > 0)
		{
			anim.AddAnimationDelay(delay);
		}
		return anim;
	}
	
	/// <summary>
	/// Alpha animations take no easing argument, unlike the transform and value factories.
	/// </summary>
	public static AnimationEntity CreateAlphaAnimation(
		this GameEntity entity,
		float start, float target, float duration, float delay = 0f, 
		bool isSingle = false, bool destroyOnComplete = false, Action onComplete = null,
		string branch = "default")
	{
		var anim = Contexts.sharedInstance.animation.CreateEntity();
		anim.AddAnimation(entity, duration, 0, destroyOnComplete, onComplete, branch);
		anim.AddAlphaAnimation(start, target);
		anim.isSingleAnimation = isSingle;
		if (delay > 0)
		{
			anim.AddAnimationDelay(delay);
		}
		return anim;
	}

	/// <summary>
	/// onUpdate is stored with the ValueAnimation component along with the range from, to and the
	/// easing type.
	/// </summary>
	public static AnimationEntity CreateValueAnimation(
		this GameEntity entity,
		float from, float to, Action<float> onUpdate, float duration, float delay = 0f,
		bool isSingle = false, bool destroyOnComplete = false, Action onComplete = null, Functions easeType = Functions.Linear,
		string branch = "default")
	{
		var anim = Contexts.sharedInstance.animation.CreateEntity();
		anim.AddAnimation(entity, duration, 0, destroyOnComplete, onComplete, branch);
		anim.AddValueAnimation(from, to, easeType, onUpdate);
		anim.isSingleAnimation = isSingle;
		if (delay > 0)
		{
			anim.AddAnimationDelay(delay);
		}
		return anim;
	}
}
