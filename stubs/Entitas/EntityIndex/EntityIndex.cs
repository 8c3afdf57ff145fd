// Stand-in for Entitas: an entity index maps a key taken from a component to the set of entities that have it.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IEntityIndex
    {
        string name { get; }
    }

    public class EntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity
    {
        readonly IGroup<TEntity> _group;
        readonly Func<TEntity, IComponent, TKey> _getKey;
        readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();

        // Indexes the group's entities now and follows the group; a replaced component moves its entity to the new
        // key, since the group reports it removed with the previous component and added with the new one.
        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
        {
            this.name = name;
            _group = group;
            _getKey = getKey;
            foreach (var entity in group.GetEntities())
            {
                GetEntities(_getKey(entity, KeyComponentOf(entity))).Add(entity);
            }

            group.OnEntityAdded += (g, entity, index, component) => GetEntities(_getKey(entity, component)).Add(entity);
            group.OnEntityRemoved += (g, entity, index, component) =>
                GetEntities(_getKey(entity, component)).Remove(entity);
        }

        public string name { get; }

        // The live set of entities with this key (empty when there are none).
        public HashSet<TEntity> GetEntities(TKey key)
        {
            if (!_index.TryGetValue(key, out var entities))
            {
                entities = new HashSet<TEntity>();
                _index.Add(key, entities);
            }

            return entities;
        }

        IComponent KeyComponentOf(TEntity entity)
        {
            foreach (var index in _group.matcher.indices)
            {
                if (entity.HasComponent(index)) return entity.GetComponent(index);
            }

            return null;
        }
    }
}
