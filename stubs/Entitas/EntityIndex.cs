// working replacement of Entitas: entity index (entities by a key read from a component), kept up to date from a group
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntityIndex {
        string name { get; }
    }

    public class EntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {
        readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();

        public string name { get; }

        // the key comes from the component the group hands over, so a removed or replaced one still finds its old key
        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            this.name = name;
            var indices = group.matcher.indices;
            foreach (var entity in group) {
                GetEntities(getKey(entity, indices.Length == 1 ? entity.GetComponent(indices[0]) : null)).Add(entity);
            }
            group.OnEntityAdded += (g, entity, index, component) => GetEntities(getKey(entity, component)).Add(entity);
            group.OnEntityRemoved += (g, entity, index, component) => GetEntities(getKey(entity, component)).Remove(entity);
        }

        public HashSet<TEntity> GetEntities(TKey key) {
            if (!_index.TryGetValue(key, out var entities)) {
                _index.Add(key, entities = new HashSet<TEntity>());
            }
            return entities;
        }

        public override string ToString() {
            return name;
        }
    }
}
