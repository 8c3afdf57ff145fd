// Stand-in for Entitas: context helpers to list a matcher's entities and to create collectors on its groups.
using System.Linq;

namespace Entitas
{
    public static class ContextExtension
    {
        public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher)
            where TEntity : class, IEntity
        {
            return context.GetGroup(matcher).GetEntities();
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context,
            params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity
        {
            var groups = triggers.Select(t => context.GetGroup(t.matcher)).ToArray();
            var groupEvents = triggers.Select(t => t.groupEvent).ToArray();
            return new Collector<TEntity>(groups, groupEvents);
        }
    }
}
