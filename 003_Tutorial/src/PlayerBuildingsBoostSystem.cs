using System.Collections.Generic;
using Entitas;

public sealed class PlayerBuildingsBoostSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerBuildingsBoostSystem(Contexts contexts, Services services) : base(contexts)
    {
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuildingsBoost.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities) { }
}
