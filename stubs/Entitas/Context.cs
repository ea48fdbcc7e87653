// working replacement of Entitas: contexts (entity sets, groups cached per matcher, entity indices) and groups
using System;
using System.Collections;
using System.Collections.Generic;

namespace Entitas {

    public interface IContext {
        ContextInfo contextInfo { get; }
        int count { get; }
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity {
        TEntity CreateEntity();
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity, new() {
        readonly int _totalComponents;
        readonly Stack<IComponent>[] _componentPools;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        int _creationIndex;
        TEntity[] _entitiesCache;

        public ContextInfo contextInfo { get; }
        public int count { get { return _entities.Count; } }

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory) {
            _totalComponents = totalComponents;
            _creationIndex = startCreationIndex;
            this.contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public TEntity CreateEntity() {
            // This stub always builds a new entity, whereas Entitas first reuses a pooled entity
            // left over from an earlier destroy.
            var entity = new TEntity();
            entity.Initialize(_creationIndex++, _totalComponents, _componentPools, contextInfo, _aercFactory(entity));
            _entities.Add(entity);
            _entitiesCache = null;
            entity.OnComponentAdded += OnComponentAddedOrRemoved;
            entity.OnComponentRemoved += OnComponentAddedOrRemoved;
            entity.OnComponentReplaced += OnComponentReplaced;
            entity.OnDestroyEntity += OnDestroyEntity;
            return entity;
        }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            if (!_groups.TryGetValue(matcher, out var group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in GetEntities()) {
                    group.Update(entity);
                }
                _groups.Add(matcher, group);
                foreach (var index in matcher.indices) {
                    (_groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group<TEntity>>())).Add(group);
                }
            }
            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) {
            // A repeated name throws the dictionary's ArgumentException, and an unknown name in
            // GetEntityIndex throws KeyNotFoundException, where Entitas throws its own
            // entity-index exceptions.
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            return _entityIndices[name];
        }

        // every group first takes its new membership, then the events go out
        void OnComponentAddedOrRemoved(IEntity entity, int index, IComponent component) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var e = (TEntity)entity;
            var changes = new int[groups.Count];
            for (int i = 0; i < changes.Length; i++) {
                changes[i] = groups[i].Update(e);
            }
            for (int i = 0; i < changes.Length; i++) {
                if (changes[i] > 0) groups[i].FireAdded(e, index, component);
                else if (changes[i] < 0) groups[i].FireRemoved(e, index, component);
            }
        }

        void OnComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var e = (TEntity)entity;
            for (int i = 0, n = groups.Count; i < n; i++) {
                groups[i].FireReplaced(e, index, previousComponent, newComponent);
            }
        }

        void OnDestroyEntity(IEntity entity) {
            // This stub only drops the entity from the set; Entitas also throws when the entity is
            // not in the context, raises destroy events and keeps the entity for reuse.
            _entities.Remove((TEntity)entity);
            _entitiesCache = null;
        }

        public override string ToString() {
            return contextInfo.name;
        }
    }

    public enum GroupEvent {
        Added,
        Removed,
        AddedOrRemoved
    }

    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;
    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent) where TEntity : class, IEntity;

    public interface IGroup {
        int count { get; }
    }

    public interface IGroup<TEntity> : IGroup, IEnumerable<TEntity> where TEntity : class, IEntity {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;
        IMatcher<TEntity> matcher { get; }
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public IMatcher<TEntity> matcher { get; }
        public int count { get { return _entities.Count; } }

        public Group(IMatcher<TEntity> matcher) {
            this.matcher = matcher;
        }

        // takes the entity in or out by the matcher, without events: +1 added, -1 removed, 0 unchanged
        public int Update(TEntity entity) {
            // In this stub, group membership takes no reference count on the entity, unlike
            // Entitas groups, which retain each member and release it on removal.
            if (entity.isEnabled && matcher.Matches(entity)) {
                if (!_entities.Add(entity)) return 0;
                _entitiesCache = null;
                return 1;
            }
            if (!_entities.Remove(entity)) return 0;
            _entitiesCache = null;
            return -1;
        }

        public void FireAdded(TEntity entity, int index, IComponent component) {
            OnEntityAdded?.Invoke(this, entity, index, component);
        }

        public void FireRemoved(TEntity entity, int index, IComponent component) {
            OnEntityRemoved?.Invoke(this, entity, index, component);
        }

        // a replace keeps the membership; members report it as removed (old), added (new), updated
        public void FireReplaced(TEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
            if (!_entities.Contains(entity)) return;
            OnEntityRemoved?.Invoke(this, entity, index, previousComponent);
            OnEntityAdded?.Invoke(this, entity, index, newComponent);
            OnEntityUpdated?.Invoke(this, entity, index, previousComponent, newComponent);
        }

        // a snapshot, kept until the membership changes
        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public TEntity GetSingleEntity() {
            var c = _entities.Count;
            if (c == 0) return null;
            if (c > 1) {
                throw new EntitasException("Cannot get the single entity from " + this + "!\nGroup contains " + c + " entities:",
                    string.Join("\n", (IEnumerable<TEntity>)GetEntities()));
            }
            return GetEntities()[0];
        }

        public IEnumerator<TEntity> GetEnumerator() {
            // This enumerates the cached snapshot, so membership changes during a loop do not
            // affect it; Entitas enumerates its live set.
            return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public override string ToString() {
            return "Group(" + matcher + ")";
        }
    }
}
