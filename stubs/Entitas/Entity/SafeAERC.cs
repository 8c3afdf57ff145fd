// Stand-in for Entitas: entity reference counting, where each owner may hold an entity at most once.
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>
    /// Entitas's IAERC also exposes a retainCount, which this stub leaves out.
    /// </summary>
    public interface IAERC
    {
        void Retain(object owner);
        void Release(object owner);
    }

    public sealed class SafeAERC : IAERC
    {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity)
        {
            _entity = entity;
        }

        public void Retain(object owner)
        {
            if (!_owners.Add(owner))
            {
                throw new EntitasException("Entity " + _entity + " is already retained by " + owner + "!",
                    "An owner may retain an entity only once.");
            }
        }

        public void Release(object owner)
        {
            if (!_owners.Remove(owner))
            {
                throw new EntitasException("Entity " + _entity + " is not retained by " + owner + "!",
                    "An owner may release only an entity it retained.");
            }
        }
    }
}
