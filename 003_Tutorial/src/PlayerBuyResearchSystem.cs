using System.Collections.Generic;
using Entitas;

public sealed class PlayerBuyResearchSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;

    public PlayerBuyResearchSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuyResearch.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
