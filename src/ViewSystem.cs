/*
 * Gives a view to game entities that gain a Prefab component. It takes a pooled GameObject by
 * prefab name and parents it under one shared container. It ensures the object has a
 * ViewController, stores that as the entity's View, then links the controller to the entity and
 * shows it.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class ViewSystem : ReactiveSystem<GameEntity>, IInitializeSystem
{
    private readonly GameContext _context;
    /// <summary>
    /// The container GameObject is created when the system is constructed, and every view made by
    /// the system shares it.
    /// </summary>
    private readonly Transform _viewContainer = new GameObject("GameContainer").transform;

    public ViewSystem(Contexts contexts) : base(contexts.game)
    {
        _context = contexts.game;
    }

    public void Initialize()
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Prefab);
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities that lost their prefab, or already have a view, are skipped, so each entity
        // gets at most one view.
        return entity.hasPrefab && entity.hasView == false;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            var go = ObjectPool.GetInstance().GetObject(e.prefab.name);
            
            // Passing false keeps the pooled object's local transform as it is, rather than its
            // world position, when it is parented.
            go.transform.SetParent(this._viewContainer, false);

            var view = go.GetComponent<ViewController>(); 
            
            if (view == null)
            {
                view = go.AddComponent<ViewController>();
            }

            // The view must be added before Link, which reads it through e.view.controller.
            e.AddView(view);
            
            e.view.controller.Link(e, this._context);
            
            e.view.controller.Show();
        }
    }
}
