using System.Collections.Generic;
using Entitas;

public sealed class LifetimeSystem : ReactiveSystem<GameEntity>, ICleanupSystem
{
    readonly Contexts _contexts;
    StaticDatabase _db;

    EntityService _entityService;
    EconomicService _economicService;

    IGroup<GameEntity> _events;

    List<GameEntity> _refilledBuildings = new List<GameEntity>();

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return null;
    }

    protected override bool Filter(GameEntity entity) => entity.hasSpeedBoostLifetime;

    protected override void Execute(List<GameEntity> entities)
    {
    }

    public void Cleanup()
    {
    }
}
