// working replacement of Entitas: components, entities with component slots (pooled per context), events on change
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IComponent {
    }

    public interface IEntity {
        int creationIndex { get; }
        bool isEnabled { get; }
        ContextInfo contextInfo { get; }
        void AddComponent(int index, IComponent component);
        void ReplaceComponent(int index, IComponent component);
        void RemoveComponent(int index);
        IComponent GetComponent(int index);
        bool HasComponent(int index);
        IComponent[] GetComponents();
        void Destroy();
    }

    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
    public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);
    public delegate void EntityEvent(IEntity entity);

    // entity reference counting: nothing here retains entities and entities are never reused, so these only hold the entity
    public interface IAERC {
    }

    public sealed class SafeAERC : IAERC {
        public readonly IEntity entity;
        public SafeAERC(IEntity entity) { this.entity = entity; }
    }

    public class EntitasException : Exception {
        public EntitasException(string message, string hint) : base(hint != null ? message + "\n" + hint : message) {
        }
    }

    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    public class Entity : IEntity {
        public event EntityComponentChanged OnComponentAdded;
        public event EntityComponentChanged OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;
        public event EntityEvent OnDestroyEntity;

        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        IComponent[] _componentsCache;

        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }
        public ContextInfo contextInfo { get; private set; }
        public IAERC aerc { get; private set; }

        public void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc) {
            this.creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            this.contextInfo = contextInfo;
            this.aerc = aerc;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component) {
            CheckEnabled("add a component to");
            if (HasComponent(index)) {
                throw new EntitasException("Cannot add component '" + ComponentName(index) + "' to " + this + "!",
                    "You should check if an entity already has the component before adding it or use entity.ReplaceComponent().");
            }
            _components[index] = component;
            _componentsCache = null;
            OnComponentAdded?.Invoke(this, index, component);
        }

        public void RemoveComponent(int index) {
            CheckEnabled("remove a component from");
            if (!HasComponent(index)) {
                throw new EntitasException("Cannot remove component '" + ComponentName(index) + "' from " + this + "!",
                    "You should check if an entity has the component before removing it.");
            }
            Replace(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            CheckEnabled("replace a component of");
            if (HasComponent(index)) {
                Replace(index, component);
            } else if (component != null) {
                AddComponent(index, component);
            }
        }

        // the old component goes back to the pool after every listener has seen it
        void Replace(int index, IComponent replacement) {
            var previous = _components[index];
            if (replacement == previous) {
                OnComponentReplaced?.Invoke(this, index, previous, replacement);
                return;
            }
            _components[index] = replacement;
            _componentsCache = null;
            if (replacement != null) {
                OnComponentReplaced?.Invoke(this, index, previous, replacement);
            } else {
                OnComponentRemoved?.Invoke(this, index, previous);
            }
            GetComponentPool(index).Push(previous);
        }

        public IComponent GetComponent(int index) {
            if (!HasComponent(index)) {
                throw new EntitasException("Cannot get component '" + ComponentName(index) + "' from " + this + "!",
                    "You should check if an entity has the component before getting it.");
            }
            return _components[index];
        }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        public IComponent[] GetComponents() {
            if (_componentsCache == null) {
                var list = new List<IComponent>();
                foreach (var c in _components) {
                    if (c != null) list.Add(c);
                }
                _componentsCache = list.ToArray();
            }
            return _componentsCache;
        }

        public Stack<IComponent> GetComponentPool(int index) {
            return _componentPools[index] ?? (_componentPools[index] = new Stack<IComponent>());
        }

        public T CreateComponent<T>(int index) where T : new() {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        public IComponent CreateComponent(int index, Type type) {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        // removes every component (listeners see each removal), then the context forgets the entity
        public void Destroy() {
            CheckEnabled("destroy");
            isEnabled = false;
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) Replace(i, null);
            }
            // OnDestroyEntity fires only after isEnabled is false and every component has been
            // removed, unlike Entitas, whose Destroy raises this event first and leaves the
            // removals to the context's handler, so listeners there still see the components.
            OnDestroyEntity?.Invoke(this);
            OnComponentAdded = null;
            OnComponentRemoved = null;
            OnComponentReplaced = null;
            OnDestroyEntity = null;
        }

        void CheckEnabled(string action) {
            if (!isEnabled) {
                throw new EntitasException("Cannot " + action + " " + this + "!", "The entity is already destroyed.");
            }
        }

        string ComponentName(int index) {
            var names = contextInfo?.componentNames;
            return names != null && index < names.Length ? names[index] : index.ToString();
        }

        public override string ToString() {
            var names = new List<string>();
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) names.Add(ComponentName(i));
            }
            return "Entity_" + creationIndex + "(" + string.Join(", ", names) + ")";
        }
    }
}
