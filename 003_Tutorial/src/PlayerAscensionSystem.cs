using Entitas;
using System.Collections.Generic;

public sealed class PlayerAscensionSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerAscensionSystem(Contexts contexts, Services services) : base(contexts)
    {
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputAscension.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
