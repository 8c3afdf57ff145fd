// Stand-in for Entitas: a system that executes on the entities its collector gathered since the last run.
using System.Collections.Generic;

namespace Entitas
{
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity
    {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        // The trigger may be null; such a system never collects anything.
        protected ReactiveSystem(IContext<TEntity> context)
        {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        // Hands on the collected entities that pass Filter, retained while Execute(list) runs, then clears.
        public void Execute()
        {
            if (_collector == null || _collector.collectedEntities.Count == 0) return;

            foreach (var entity in _collector.collectedEntities)
            {
                if (!Filter(entity)) continue;
                entity.Retain(this);
                _buffer.Add(entity);
            }

            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;

            try
            {
                Execute(_buffer);
            }
            finally
            {
                foreach (var entity in _buffer) entity.Release(this);
                _buffer.Clear();
            }
        }
    }
}
