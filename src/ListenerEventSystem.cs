using System;
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Base of the event systems: with no listener group the event is bound to the entity and calls
/// its own listeners, otherwise every listener on the entities of the group. Listener lists are
/// copied before calling, since a listener may remove itself.
/// </summary>
public abstract class ListenerEventSystem<TEntity, TListener> : ReactiveSystem<TEntity> where TEntity : class, IEntity {

    readonly IGroup<TEntity> _listeners;
    readonly Func<TEntity, bool> _filter;
    readonly Func<TEntity, List<TListener>> _getListeners;
    readonly Action<TListener, TEntity> _notify;
    readonly List<TListener> _listenerBuffer = new List<TListener>();

    protected ListenerEventSystem(IContext<TEntity> context, IGroup<TEntity> listeners, Func<TEntity, bool> filter,
            Func<TEntity, List<TListener>> getListeners, Action<TListener, TEntity> notify) : base(context) {
        _listeners = listeners;
        _filter = filter;
        _getListeners = getListeners;
        _notify = notify;
    }

    protected override bool Filter(TEntity entity) {
        return _filter(entity);
    }

    protected override void Execute(List<TEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            if (_listeners == null) {
                _listenerBuffer.AddRange(_getListeners(e));
            } else {
                foreach (var listenerEntity in _listeners.GetEntities()) {
                    _listenerBuffer.AddRange(_getListeners(listenerEntity));
                }
            }
            foreach (var listener in _listenerBuffer) {
                _notify(listener, e);
            }
        }
    }
}
