using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Fires self events when set and also when the component is removed.
/// </summary>
[Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
public sealed class ActiveComponent : IComponent
{
    /// <summary>
    /// Indexed so entities can be looked up by their active flag.
    /// </summary>
    [EntityIndex]
    public bool value;

    // The generated entity code writes the fields under these names.
    public bool Value { get => this.value; set => this.value = value; }
}
