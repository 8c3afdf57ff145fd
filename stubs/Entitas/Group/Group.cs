// Stand-in for Entitas: a group kept up to date by its context as components change and entities are destroyed.
using System.Collections;
using System.Collections.Generic;

namespace Entitas
{
    internal sealed class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;

        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher)
        {
            this.matcher = matcher;
        }

        public int count => _entities.Count;
        public IMatcher<TEntity> matcher { get; }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }

            return _entitiesCache;
        }

        public List<TEntity> GetEntities(List<TEntity> buffer)
        {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        public TEntity GetSingleEntity()
        {
            if (_entities.Count > 1)
            {
                throw new EntitasException("Cannot get the single entity from " + this + "!",
                    "The group holds " + _entities.Count + " entities; a unique component must be on one only.");
            }

            return _entities.Count == 1 ? GetEntities()[0] : null;
        }

        // Enumerates a snapshot, so the loop body may change the group.
        public IEnumerable<TEntity> AsEnumerable() => GetEntities();

        public IEnumerator<TEntity> GetEnumerator() => ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => "Group(" + matcher + ")";

        // Takes or drops the entity without events: 1 when taken, -1 when dropped, 0 when unchanged.
        internal int UpdateMembership(TEntity entity)
        {
            if (entity.isEnabled && matcher.Matches(entity))
            {
                if (!_entities.Add(entity)) return 0;
                _entitiesCache = null;
                return 1;
            }

            if (!_entities.Remove(entity)) return 0;
            _entitiesCache = null;
            return -1;
        }

        internal void NotifyMembership(int change, TEntity entity, int index, IComponent component)
        {
            if (change > 0) OnEntityAdded?.Invoke(this, entity, index, component);
            else if (change < 0) OnEntityRemoved?.Invoke(this, entity, index, component);
        }

        // A replaced component leaves a member in the group; listeners see it removed, then added.
        internal void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            if (!_entities.Contains(entity)) return;

            OnEntityRemoved?.Invoke(this, entity, index, previousComponent);
            OnEntityAdded?.Invoke(this, entity, index, newComponent);
        }
    }
}
