/// <summary>
/// The kinds of timer that TimerComponent and TimerStoppedComponent store in their type field.
/// </summary>
public enum TimerType {
    Absolute,
    Production,
    Lifetime,
    WorkingEngineer
}
