// Stand-in for Entitas: the interfaces of a context and of the game's set of contexts.
namespace Entitas
{
    public interface IContext
    {
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity
    {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface IContexts
    {
        IContext[] allContexts { get; }
    }
}
