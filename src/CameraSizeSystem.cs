/*
 * Pushes the camera entity's orthographic data into the Unity camera's orthographicSize whenever
 * Orthographic is added or replaced, so each zoom animation step resizes the view.
 */
using System.Collections.Generic;

using UnityEngine;
using Entitas;

public class CameraSizeSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gameContext;

    public CameraSizeSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = contexts.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.Orthographic));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        GameEntity entity = entities.SingleEntity();
        Camera cameraComponent = entity.camera.transform.GetComponent<Camera>();
        // With positive size and zoom the multiplier can only enlarge the view: size 10, zoom 1,
        // multiplier 0.8 gives max(8, 10) = 10, while multiplier 1.5 gives 15.
        cameraComponent.orthographicSize = Mathf.Max(entity.orthographic.size * entity.orthographic.multiplier * entity.orthographic.zoom,
                                                     entity.orthographic.size * entity.orthographic.zoom);
    }
}
