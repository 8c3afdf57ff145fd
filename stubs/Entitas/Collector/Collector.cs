// Stand-in for Entitas: a collector gathers (and retains) the entities that enter or leave its groups.
using System.Collections.Generic;

namespace Entitas
{
    public interface ICollector<TEntity> where TEntity : class, IEntity
    {
        HashSet<TEntity> collectedEntities { get; }

        void ClearCollectedEntities();
    }

    internal sealed class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity
    {
        /// <summary>
        /// Entitas throws when groups and groupEvents differ in length; this stub does not check
        /// them.
        /// </summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents)
        {
            for (var i = 0; i < groups.Length; i++)
            {
                if (groupEvents[i] != GroupEvent.Removed) groups[i].OnEntityAdded += Collect;
                if (groupEvents[i] != GroupEvent.Added) groups[i].OnEntityRemoved += Collect;
            }
        }

        public HashSet<TEntity> collectedEntities { get; } = new HashSet<TEntity>();

        public void ClearCollectedEntities()
        {
            foreach (var entity in collectedEntities)
            {
                entity.Release(this);
            }

            collectedEntities.Clear();
        }

        void Collect(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            if (collectedEntities.Add(entity)) entity.Retain(this);
        }
    }
}
