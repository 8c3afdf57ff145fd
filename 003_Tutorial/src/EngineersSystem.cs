using System.Collections.Generic;
using Entitas;

public sealed class EngineersSystem : ReactiveSystem<GameEntity>
{
    readonly Contexts _contexts;
    EntityService _entityService;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return null;
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasHiredEngineer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
