// working replacement of Entitas: collectors (entities gathered from group events), triggers and the extensions that make them
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface ICollector {
        int count { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
    }

    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity {
        HashSet<TEntity> collectedEntities { get; }
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {
        readonly IGroup<TEntity>[] _groups;
        readonly GroupEvent[] _groupEvents;

        public HashSet<TEntity> collectedEntities { get; } = new HashSet<TEntity>();
        public int count { get { return collectedEntities.Count; } }

        /// <summary>
        /// Unlike Entitas, which throws when groups and groupEvents differ in length, this stub
        /// does not check the lengths.
        /// </summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
            _groups = groups;
            _groupEvents = groupEvents;
            Activate();
        }

        public void Activate() {
            Unsubscribe();
            for (int i = 0; i < _groups.Length; i++) {
                var e = _groupEvents[i];
                if (e != GroupEvent.Removed) _groups[i].OnEntityAdded += Collect;
                if (e != GroupEvent.Added) _groups[i].OnEntityRemoved += Collect;
            }
        }

        public void Deactivate() {
            Unsubscribe();
            ClearCollectedEntities();
        }

        void Unsubscribe() {
            foreach (var group in _groups) {
                group.OnEntityAdded -= Collect;
                group.OnEntityRemoved -= Collect;
            }
        }

        public void ClearCollectedEntities() {
            collectedEntities.Clear();
        }

        /// <summary>
        /// Unlike Entitas, which retains each newly collected entity and releases it when the
        /// collected entities are cleared, this stub keeps no reference count.
        /// </summary>
        void Collect(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            collectedEntities.Add(entity);
        }
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }
    }

    public static class ContextExtension {
        public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return context.GetGroup(matcher).GetEntities();
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return context.CreateCollector(matcher.Added());
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity {
            return new Collector<TEntity>(triggers.Select(t => context.GetGroup(t.matcher)).ToArray(), triggers.Select(t => t.groupEvent).ToArray());
        }
    }

    public static class GroupExtension {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IGroup<TEntity> group, GroupEvent groupEvent = GroupEvent.Added) where TEntity : class, IEntity {
            return new Collector<TEntity>(new[] { group }, new[] { groupEvent });
        }
    }

    public static class CollectionExtension {
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection) {
            if (collection.Count != 1) {
                throw new EntitasException("Expected exactly one entity in collection, but found " + collection.Count + "!",
                    "Use collection.SingleEntity() only when you are sure that there is exactly one entity.");
            }
            return collection.First();
        }
    }
}
