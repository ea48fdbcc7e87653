/*
 * Starts a camera pan when the camera entity gets a CameraTarget. Position is animated to the
 * target and zoom back to 1 over the same duration. The target is then removed so a later one can
 * trigger again.
 */
using System.Collections.Generic;

using UnityEngine;
using Entitas;

public class CameraTargetSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext context;

    public CameraTargetSystem(Contexts contexts) : base(contexts.game)
    {
        context = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.CameraTarget));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        GameEntity entity = entities.SingleEntity();
        float animationSpeed = entity.cameraTarget.speed;

        Vector3 currentPosition = entity.position.value;
        Vector3 targetPosition = entity.cameraTarget.position;
        // Keeping the current z means only the x/y distance sets the duration, e.g. a distance of
        // 6 at speed 3 gives a duration of 2.
        targetPosition.z = currentPosition.z;
        float distance = Vector3.Distance(currentPosition, targetPosition);

        entity.CreateValueAnimation(entity.orthographic.zoom, 1f, delegate (float value)
        {
            // Each step replaces Orthographic, which re-triggers CameraSizeSystem to apply the new
            // zoom.
            entity.ReplaceOrthographic(entity.orthographic.size, value, entity.orthographic.multiplier);
        }, distance / animationSpeed, 0, false, false, null, Easing.Functions.QuadraticEaseIn);

        entity.CreateMoveAnimation(currentPosition, targetPosition, distance / animationSpeed, 0, false, false, null, Easing.Functions.QuadraticEaseInOut);
        Contexts.sharedInstance.animation.CreateAnimationCheckpoint();

        entity.RemoveCameraTarget();
    }
}
