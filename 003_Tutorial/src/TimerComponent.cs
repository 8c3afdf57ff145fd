using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// [Event] makes Entitas generate listener components notified when this component changes.
/// </summary>
[Game]
[Event]
[Economic]
public sealed class TimerComponent : IComponent {
    public TimerType type;
    public int expiresAt;

    // The generated entity code writes the fields under these names.
    public TimerType Type { get => this.type; set => this.type = value; }
    public int ExpiresAt { get => this.expiresAt; set => this.expiresAt = value; }
}
