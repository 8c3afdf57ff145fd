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
}
