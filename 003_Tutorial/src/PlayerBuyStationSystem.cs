using Entitas;
using System.Collections.Generic;

public sealed class PlayerBuyStationSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;

    public PlayerBuyStationSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuyStation.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
