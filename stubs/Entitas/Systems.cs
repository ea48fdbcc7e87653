// working replacement of Entitas: system interfaces, reactive systems, Systems (run in the order added) and the global Feature
using System.Collections.Generic;

namespace Entitas {

    public interface ISystem {
    }

    public interface IInitializeSystem : ISystem {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem {
        void Execute();
    }

    public interface ICleanupSystem : ISystem {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem {
        void TearDown();
    }

    public interface IReactiveSystem : IExecuteSystem {
        void Activate();
        void Deactivate();
        void Clear();
    }

    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Activate() { _collector.Activate(); }
        public void Deactivate() { _collector.Deactivate(); }
        public void Clear() { _collector.ClearCollectedEntities(); }

        // hands the filtered entities collected since the last run to Execute(List), if there are any
        public void Execute() {
            if (_collector.count == 0) return;
            foreach (var e in _collector.collectedEntities) {
                if (Filter(e)) _buffer.Add(e);
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            // If this call throws, _buffer keeps its entities and the next run hands them over
            // again, unlike Entitas, which clears the buffer in a finally block.
            Execute(_buffer);
            _buffer.Clear();
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {
        protected readonly List<ISystem> _systems = new List<ISystem>();

        public virtual Systems Add(ISystem system) {
            _systems.Add(system);
            return this;
        }

        public virtual void Initialize() {
            for (int i = 0; i < _systems.Count; i++) (_systems[i] as IInitializeSystem)?.Initialize();
        }

        public virtual void Execute() {
            for (int i = 0; i < _systems.Count; i++) (_systems[i] as IExecuteSystem)?.Execute();
        }

        public virtual void Cleanup() {
            for (int i = 0; i < _systems.Count; i++) (_systems[i] as ICleanupSystem)?.Cleanup();
        }

        public virtual void TearDown() {
            for (int i = 0; i < _systems.Count; i++) (_systems[i] as ITearDownSystem)?.TearDown();
        }

        public void ClearReactiveSystems() {
            foreach (var s in _systems) {
                if (s is Systems nested) nested.ClearReactiveSystems();
                else (s as IReactiveSystem)?.Clear();
            }
        }
    }
}

public class Feature : Entitas.Systems {
    public Feature(string name) {
    }

    public Feature() {
    }
}
