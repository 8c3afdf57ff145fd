using Entitas;

public sealed class StartGameSystem : IInitializeSystem {

    private readonly Contexts _contexts;
    private PlayerSave _save;

    public void Initialize()
    {
    }
}
