using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Only one per context; priority 100 orders its event system among others.
/// </summary>
[Game, Unique, Event(EventTarget.Self, EventType.Added, 100)]
public sealed class AscensionComponent : IComponent
{
    public int value;

    // The generated entity code writes the fields under these names.
    public int Value { get => this.value; set => this.value = value; }
}
