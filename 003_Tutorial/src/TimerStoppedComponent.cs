using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[Economic]
[Event]
[Event]
public class TimerStoppedComponent : IComponent {
    /// <summary>
    /// Records which kind of timer stopped, using the same TimerType values.
    /// </summary>
    public TimerType type;

    // The generated entity code writes the fields under these names.
    public TimerType Type { get => this.type; set => this.type = value; }
}
