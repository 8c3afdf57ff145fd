// Stand-in for Entitas: the interface of a group (the entities of a context that a matcher matches) and its events.
using System.Collections.Generic;

namespace Entitas
{
    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index,
        IComponent component) where TEntity : class, IEntity;

    public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : class, IEntity
    {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;

        int count { get; }
        IMatcher<TEntity> matcher { get; }

        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
        IEnumerable<TEntity> AsEnumerable();
    }
}
