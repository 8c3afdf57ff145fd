using System.Collections.Generic;
using Entitas;

public sealed class CalculateIncomeSystem : ReactiveSystem<GameEntity>
{
    readonly Contexts _contexts;

    EconomicContext _economic;

    StaticDatabase _db;
    EntityService _entityService;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return null;
    }

    protected override bool Filter(GameEntity entity) => entity.isStation;

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
