/*
 * Wires the game context's component changes to listener callbacks. GameEventSystems adds one
 * event system per watched component, in the order given by the priority notes, so that when the
 * feature runs its systems in order, Collide, Score, Selected, ParentGrid and ViewParent callbacks
 * come before Angle, Position and Scale, and those come before Destroyed and RemovedFromGrid. Each
 * system builds a collector on its component's Added or Removed trigger. It hands its base a
 * filter, a getter for the entity's listener list, and a call that invokes one listener with the
 * entity and, for valued components, the value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class GameEventSystems : Feature {
    /// <summary>
    /// An Entitas Feature runs its systems in the order they are added. Moving a system into
    /// another priority group changes which callback a listener receives first within one run.
    /// </summary>
    public GameEventSystems(Contexts contexts) {
        Add(new CollideEventSystem(contexts)); // priority 0
        Add(new CollideRemovedEventSystem(contexts)); // priority 0
        Add(new GameScoreEventSystem(contexts)); // priority 0
        Add(new GameSelectedEventSystem(contexts)); // priority 0
        Add(new GameSelectedRemovedEventSystem(contexts)); // priority 0
        Add(new ParentGridEventSystem(contexts)); // priority 0
        Add(new ParentGridRemovedEventSystem(contexts)); // priority 0
        Add(new ViewParentEventSystem(contexts)); // priority 0
        Add(new ViewParentRemovedEventSystem(contexts)); // priority 0
        Add(new AngleEventSystem(contexts)); // priority 1
        Add(new PositionEventSystem(contexts)); // priority 1
        Add(new ScaleEventSystem(contexts)); // priority 1
        Add(new DestroyedEventSystem(contexts)); // priority 2
        Add(new RemovedFromGridEventSystem(contexts)); // priority 2
    }
}

/// <summary>
/// The filter accepts only entities that still have canCollide and also carry a CollideListener
/// component. An entity flagged and then unflagged before the system runs, or one with no listener,
/// is passed over.
/// </summary>
public sealed class CollideEventSystem : ListenerEventSystem<GameEntity, ICollideListener> {
    public CollideEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.canCollide && e.hasCollideListener, e => e.collideListener.value, (listener, e) => listener.OnCollide(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Collide.Added()); }
}
/// <summary>
/// This mirrors the Collide system but triggers on removal. Its filter needs the flag to be absent
/// still, so a flag removed and re-added before the run reports nothing.
/// </summary>
public sealed class CollideRemovedEventSystem : ListenerEventSystem<GameEntity, ICollideRemovedListener> {
    public CollideRemovedEventSystem(Contexts contexts) : base(contexts.game, null,
        e => !e.canCollide && e.hasCollideRemovedListener, e => e.collideRemovedListener.value, (listener, e) => listener.OnCollideRemoved(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Collide.Removed()); }
}
/// <summary>
/// Unlike the other systems, this one passes the group of every entity holding GameScoreListener.
/// Its filter asks only for Score and not for a listener on the scored entity, and OnScore receives
/// the entity and its score.value.
/// </summary>
public sealed class GameScoreEventSystem : ListenerEventSystem<GameEntity, IGameScoreListener> {
    public GameScoreEventSystem(Contexts contexts) : base(contexts.game, contexts.game.GetGroup(GameMatcher.GameScoreListener),
        e => e.hasScore, e => e.gameScoreListener.value, (listener, e) => listener.OnScore(e, e.score.value)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Score.Added()); }
}
/// <summary>
/// Selected is a flag, so this pair tests isSelected. Listeners for adding and for removing live in
/// separate components, and an entity may hold either or both.
/// </summary>
public sealed class GameSelectedEventSystem : ListenerEventSystem<GameEntity, IGameSelectedListener> {
    public GameSelectedEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.isSelected && e.hasGameSelectedListener, e => e.gameSelectedListener.value, (listener, e) => listener.OnSelected(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Selected.Added()); }
}
public sealed class GameSelectedRemovedEventSystem : ListenerEventSystem<GameEntity, IGameSelectedRemovedListener> {
    public GameSelectedRemovedEventSystem(Contexts contexts) : base(contexts.game, null,
        e => !e.isSelected && e.hasGameSelectedRemovedListener, e => e.gameSelectedRemovedListener.value, (listener, e) => listener.OnSelectedRemoved(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Selected.Removed()); }
}
/// <summary>
/// OnParentGrid receives parentGrid.value as read when the call is made, not as it was when the
/// component was added.
/// </summary>
public sealed class ParentGridEventSystem : ListenerEventSystem<GameEntity, IParentGridListener> {
    public ParentGridEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.hasParentGrid && e.hasParentGridListener, e => e.parentGridListener.value, (listener, e) => listener.OnParentGrid(e, e.parentGrid.value)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.ParentGrid.Added()); }
}
/// <summary>
/// In Entitas, replacing a component fires both removal and addition on groups, so this Removed
/// collector also gathers reparented entities. The !hasParentGrid check keeps a replace from being
/// reported as a removal.
/// </summary>
public sealed class ParentGridRemovedEventSystem : ListenerEventSystem<GameEntity, IParentGridRemovedListener> {
    public ParentGridRemovedEventSystem(Contexts contexts) : base(contexts.game, null,
        e => !e.hasParentGrid && e.hasParentGridRemovedListener, e => e.parentGridRemovedListener.value, (listener, e) => listener.OnParentGridRemoved(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.ParentGrid.Removed()); }
}
public sealed class ViewParentEventSystem : ListenerEventSystem<GameEntity, IViewParentListener> {
    public ViewParentEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.hasViewParent && e.hasViewParentListener, e => e.viewParentListener.value, (listener, e) => listener.OnViewParent(e, e.viewParent.value)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.ViewParent.Added()); }
}
public sealed class ViewParentRemovedEventSystem : ListenerEventSystem<GameEntity, IViewParentRemovedListener> {
    public ViewParentRemovedEventSystem(Contexts contexts) : base(contexts.game, null,
        e => !e.hasViewParent && e.hasViewParentRemovedListener, e => e.viewParentRemovedListener.value, (listener, e) => listener.OnViewParentRemoved(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.ViewParent.Removed()); }
}
/// <summary>
/// Angle, Position and Scale share one shape: an Added trigger, which a replace also fires, and a
/// value read at call time. The collector holds each entity once, so several replaces before the
/// run give one call with the last value. For example, angles A then B result in one OnAngle
/// carrying B.
/// </summary>
public sealed class AngleEventSystem : ListenerEventSystem<GameEntity, IAngleListener> {
    public AngleEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.hasAngle && e.hasAngleListener, e => e.angleListener.value, (listener, e) => listener.OnAngle(e, e.angle.value)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Angle.Added()); }
}
public sealed class PositionEventSystem : ListenerEventSystem<GameEntity, IPositionListener> {
    public PositionEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.hasPosition && e.hasPositionListener, e => e.positionListener.value, (listener, e) => listener.OnPosition(e, e.position.value)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Position.Added()); }
}
public sealed class ScaleEventSystem : ListenerEventSystem<GameEntity, IScaleListener> {
    public ScaleEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.hasScale && e.hasScaleListener, e => e.scaleListener.value, (listener, e) => listener.OnScale(e, e.scale.value)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Scale.Added()); }
}
/// <summary>
/// Destroyed and RemovedFromGrid are flags with Added triggers only, and no matching removal system
/// is registered in this feature.
/// </summary>
public sealed class DestroyedEventSystem : ListenerEventSystem<GameEntity, IDestroyedListener> {
    public DestroyedEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.isDestroyed && e.hasDestroyedListener, e => e.destroyedListener.value, (listener, e) => listener.OnDestroyed(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.Destroyed.Added()); }
}
public sealed class RemovedFromGridEventSystem : ListenerEventSystem<GameEntity, IRemovedFromGridListener> {
    public RemovedFromGridEventSystem(Contexts contexts) : base(contexts.game, null,
        e => e.isRemovedFromGrid && e.hasRemovedFromGridListener, e => e.removedFromGridListener.value, (listener, e) => listener.OnRemovedFromGrid(e)) { }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) { return context.CreateCollector(GameMatcher.RemovedFromGrid.Added()); }
}
