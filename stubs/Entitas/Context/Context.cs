// Stand-in for Entitas: a context creates entities, keeps its groups up to date and holds its entity indices.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity
    {
        readonly int _totalComponents;
        readonly ContextInfo _contextInfo;
        readonly int _startCreationIndex;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups =
            new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        readonly EntityComponentChanged _onComponentAddedOrRemoved;
        readonly EntityComponentReplaced _onComponentReplaced;
        readonly Action<Entity> _onEntityDestroyed;
        int _creationIndex;
        TEntity[] _entitiesCache;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo,
            Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory)
        {
            _totalComponents = totalComponents;
            // Entitas fills in default component names for a missing ContextInfo and throws when
            // its names do not number totalComponents; this stub leaves the names null and checks
            // neither.
            _contextInfo = contextInfo ?? new ContextInfo(GetType().Name, null, null);
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            _aercFactory = aercFactory;
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
            _onComponentAddedOrRemoved = UpdateGroupsComponentAddedOrRemoved;
            _onComponentReplaced = UpdateGroupsComponentReplaced;
            _onEntityDestroyed = OnEntityDestroyed;
        }

        /// <summary>
        /// Entitas reuses destroyed entities from a pool and has the context retain each new one;
        /// this stub always makes a fresh entity through the factory and retains nothing.
        /// </summary>
        public TEntity CreateEntity()
        {
            var entity = _entityFactory();
            var aerc = _aercFactory != null ? _aercFactory(entity) : new SafeAERC(entity);
            entity.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, aerc,
                _onEntityDestroyed);
            _entities.Add(entity);
            _entitiesCache = null;
            entity.OnComponentAdded += _onComponentAddedOrRemoved;
            entity.OnComponentRemoved += _onComponentAddedOrRemoved;
            entity.OnComponentReplaced += _onComponentReplaced;
            return entity;
        }

        public void DestroyEntity(TEntity entity)
        {
            if (!_entities.Contains(entity))
            {
                throw new EntitasException("Cannot destroy " + entity + " in " + this + "!",
                    "The entity does not belong to this context or was already destroyed.");
            }

            entity.Destroy();
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }

            return _entitiesCache;
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            if (matcher == null)
            {
                throw new EntitasException("Cannot get a group of " + this + " for a null matcher!",
                    "Create the matcher before asking for its group.");
            }

            if (_groups.TryGetValue(matcher, out var group)) return group;

            group = new Group<TEntity>(matcher);
            foreach (var entity in GetEntities())
            {
                group.UpdateMembership(entity);
            }

            _groups.Add(matcher, group);
            foreach (var index in matcher.indices)
            {
                (_groupsForIndex[index] ??= new List<Group<TEntity>>()).Add(group);
            }

            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex)
        {
            if (_entityIndices.ContainsKey(entityIndex.name))
            {
                throw new EntitasException("Cannot add entity index '" + entityIndex.name + "' to " + this + "!",
                    "An entity index with this name has already been added.");
            }

            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name)
        {
            if (!_entityIndices.TryGetValue(name, out var entityIndex))
            {
                throw new EntitasException("Cannot get entity index '" + name + "' from " + this + "!",
                    "No entity index with this name has been added.");
            }

            return entityIndex;
        }

        // Destroys every entity (groups and entity indices empty through the usual events) and restarts numbering.
        public void Reset()
        {
            foreach (var entity in GetEntities())
            {
                if (entity.isEnabled) entity.Destroy();
            }

            _creationIndex = _startCreationIndex;
        }

        public override string ToString() => _contextInfo.name;

        // First every group of the index takes or drops the entity, then the groups tell their listeners.
        void UpdateGroupsComponentAddedOrRemoved(IEntity entity, int index, IComponent component)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;

            var tEntity = (TEntity)entity;
            var changes = new int[groups.Count];
            for (var i = 0; i < changes.Length; i++)
            {
                changes[i] = groups[i].UpdateMembership(tEntity);
            }

            for (var i = 0; i < changes.Length; i++)
            {
                groups[i].NotifyMembership(changes[i], tEntity, index, component);
            }
        }

        void UpdateGroupsComponentReplaced(IEntity entity, int index, IComponent previousComponent,
            IComponent newComponent)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;

            var tEntity = (TEntity)entity;
            var groupCount = groups.Count;
            for (var i = 0; i < groupCount; i++)
            {
                groups[i].UpdateEntity(tEntity, index, previousComponent, newComponent);
            }
        }

        /// <summary>
        /// Entitas keeps a destroyed entity that owners still retain apart until it is released,
        /// then pools it for reuse; this stub only drops it from the set.
        /// </summary>
        void OnEntityDestroyed(Entity entity)
        {
            _entities.Remove((TEntity)entity);
            _entitiesCache = null;
        }
    }
}
