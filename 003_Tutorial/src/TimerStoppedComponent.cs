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
}
