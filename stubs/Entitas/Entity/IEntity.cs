// Stand-in for Entitas: the component marker, the entity interface and the delegates of entity changes.
namespace Entitas
{
    public interface IComponent
    {
    }

    internal delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);

    internal delegate void EntityComponentReplaced(
        IEntity entity, int index, IComponent previousComponent, IComponent newComponent);

    public interface IEntity
    {
        bool isEnabled { get; }

        bool HasComponent(int index);
        IComponent GetComponent(int index);
        void Retain(object owner);
        void Release(object owner);
    }
}
