using System.Collections.Generic;
using Entitas;

public sealed class PlayerRefillSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EconomicService _economicService;
    private EntityService _entityService;
    private List<GameEntity> clickedBuildings;

    public PlayerRefillSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputRefill.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputRefill;
    }
    
    protected override void Execute(List<InputEntity> entities)
    {

    }
}
