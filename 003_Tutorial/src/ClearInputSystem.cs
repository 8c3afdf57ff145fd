using Entitas;

/// <summary>
/// Clears the player's requests once every input system has carried them out this tick; requests made later in the
/// tick (by the world's events) wait for the next one.
/// </summary>
public sealed class ClearInputSystem : IExecuteSystem, ICleanupSystem
{
    private readonly InputContext _input;
    private InputEntity[] _done = new InputEntity[0];

    public ClearInputSystem(Contexts contexts)
    {
        _input = contexts.input;
    }

    public void Execute()
    {
        _done = _input.GetEntities();
    }

    public void Cleanup()
    {
        foreach (var e in _done) e.Destroy();
        _done = new InputEntity[0];
    }
}
