using System.Collections.Generic;
using Entitas;

public sealed class SaveGameSystem : ReactiveSystem<GameEntity>, ICleanupSystem {

    private readonly Contexts _contexts;
    private StaticDatabase _db;
    private IGroup<GameEntity> _saveGames;
    private PlayerSave _save;

    public SaveGameSystem(Contexts contexts, PlayerSave save) : base(contexts.game)
    {
        _contexts = contexts;
        _save = save;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return null;
    }

    protected override bool Filter(GameEntity entity)
    {
        return false;
    }

    protected override void Execute(List<GameEntity> entities) 
    {
    }

    public void Cleanup()
    {
    }
}
