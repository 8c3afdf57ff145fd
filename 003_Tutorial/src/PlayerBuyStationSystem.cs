using Entitas;
using System.Collections.Generic;

public sealed class PlayerBuyStationSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return null;
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
