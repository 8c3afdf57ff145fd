// Stand-in for Entitas: an entity holding components by lookup index, reusing them through per-index pools.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public class Entity : IEntity
    {
        internal event EntityComponentChanged OnComponentAdded;
        internal event EntityComponentChanged OnComponentRemoved;
        internal event EntityComponentReplaced OnComponentReplaced;

        IComponent[] _components = new IComponent[0];
        Stack<IComponent>[] _componentPools = new Stack<IComponent>[0];
        ContextInfo _contextInfo;
        IAERC _aerc;
        Action<Entity> _onDestroyed;
        int _creationIndex;

        public bool isEnabled { get; private set; }

        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools,
            ContextInfo contextInfo, IAERC aerc, Action<Entity> onDestroyed)
        {
            _creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo;
            _aerc = aerc;
            _onDestroyed = onDestroyed;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component)
        {
            RequireEnabled("add " + NameOf(index) + " to");
            if (HasComponent(index))
            {
                throw new EntitasException("Cannot add " + NameOf(index) + " to " + this + "!",
                    "The entity already has it; use ReplaceComponent() or remove it first.");
            }

            _components[index] = component;
            OnComponentAdded?.Invoke(this, index, component);
        }

        public void RemoveComponent(int index)
        {
            RequireEnabled("remove " + NameOf(index) + " from");
            if (!HasComponent(index))
            {
                throw new EntitasException("Cannot remove " + NameOf(index) + " from " + this + "!",
                    "The entity does not have it; check with HasComponent() first.");
            }

            Replace(index, null);
        }

        public void ReplaceComponent(int index, IComponent component)
        {
            RequireEnabled("replace " + NameOf(index) + " on");
            if (HasComponent(index))
            {
                Replace(index, component);
            }
            else if (component != null)
            {
                AddComponent(index, component);
            }
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index))
            {
                throw new EntitasException("Cannot get " + NameOf(index) + " from " + this + "!",
                    "The entity does not have it; check with HasComponent() first.");
            }

            return _components[index];
        }

        /// <summary>
        /// An index out of range gives false here, unlike Entitas, whose HasComponent reads the
        /// array directly and throws.
        /// </summary>
        public bool HasComponent(int index) => index >= 0 && index < _components.Length && _components[index] != null;

        public Stack<IComponent> GetComponentPool(int index)
        {
            return _componentPools[index] ?? (_componentPools[index] = new Stack<IComponent>());
        }

        public IComponent CreateComponent(int index, Type type)
        {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public void Retain(object owner) => _aerc.Retain(owner);

        /// <summary>
        /// Unlike Entitas, releasing the last owner raises no released event here.
        /// </summary>
        public void Release(object owner) => _aerc.Release(owner);

        // Disables the entity first, so no group keeps it while its components are removed.
        public void Destroy()
        {
            RequireEnabled("destroy");
            isEnabled = false;
            foreach (var index in ComponentIndices())
            {
                Replace(index, null);
            }

            OnComponentAdded = null;
            OnComponentRemoved = null;
            OnComponentReplaced = null;
            _onDestroyed?.Invoke(this);
        }

        public override string ToString()
        {
            var names = new List<string>();
            foreach (var index in ComponentIndices())
            {
                names.Add(NameOf(index));
            }

            return "Entity_" + _creationIndex + "(" + string.Join(", ", names) + ")";
        }

        // Sets the component at a present index (null removes it), tells the listeners, then pools the old one.
        void Replace(int index, IComponent component)
        {
            var previous = _components[index];
            _components[index] = component;
            if (component != null) OnComponentReplaced?.Invoke(this, index, previous, component);
            else OnComponentRemoved?.Invoke(this, index, previous);

            if (component != previous) GetComponentPool(index).Push(previous);
        }

        List<int> ComponentIndices()
        {
            var indices = new List<int>();
            for (var i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null) indices.Add(i);
            }

            return indices;
        }

        void RequireEnabled(string action)
        {
            if (!isEnabled)
            {
                throw new EntitasException("Cannot " + action + " " + this + "!",
                    "The entity is not enabled: it was destroyed or was not created by a context.");
            }
        }

        string NameOf(int index)
        {
            var names = _contextInfo?.componentNames;
            return names != null && index >= 0 && index < names.Length ? names[index] : "component " + index;
        }
    }
}
