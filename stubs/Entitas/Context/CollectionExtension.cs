// Stand-in for Entitas: picks the single entity out of a list of entities, such as GetEntities(matcher) returns.
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public static class CollectionExtension
    {
        // The only entity of a list, or null for an empty one; more than one is an error.
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection)
            where TEntity : class, IEntity
        {
            if (collection.Count > 1)
            {
                throw new EntitasException("Expected at most one entity but found " + collection.Count + "!",
                    "Check the matcher or use a unique component.");
            }

            return collection.FirstOrDefault();
        }
    }
}
