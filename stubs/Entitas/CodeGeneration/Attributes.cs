// Stand-in for Entitas: the code-generation attributes that mark the game's components (no generator runs here).
using System;

namespace Entitas.CodeGeneration.Attributes
{
    public enum EventTarget
    {
        Any,
        Self
    }

    public enum EventType
    {
        Added,
        Removed
    }

    // Base of the game's own context attributes ([Game], [Economic], [Input]).
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
    public abstract class ContextAttribute : Attribute
    {
        public readonly string contextName;

        protected ContextAttribute(string name)
        {
            contextName = name;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UniqueAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DontGenerateAttribute : Attribute
    {
        public readonly bool generateIndex;

        public DontGenerateAttribute()
            : this(true)
        {
        }

        public DontGenerateAttribute(bool generateIndex)
        {
            this.generateIndex = generateIndex;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class EntityIndexAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PostConstructorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class EventAttribute : Attribute
    {
        public readonly EventTarget eventTarget;
        public readonly EventType eventType;
        public readonly int priority;

        /// <summary>
        /// Entitas's EventAttribute has no parameterless constructor; this stub's defaults to Any,
        /// Added and priority 0.
        /// </summary>
        public EventAttribute()
            : this(EventTarget.Any)
        {
        }

        // true binds the event to the entity itself (Self), false fires it for any entity (Any).
        public EventAttribute(bool bindToEntity)
            : this(bindToEntity ? EventTarget.Self : EventTarget.Any)
        {
        }

        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added, int priority = 0)
        {
            this.eventTarget = eventTarget;
            this.eventType = eventType;
            this.priority = priority;
        }
    }
}
