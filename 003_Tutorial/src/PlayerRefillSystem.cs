using System.Collections.Generic;
using Entitas;

public sealed class PlayerRefillSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EconomicService _economicService;
    private EntityService _entityService;
    private List<GameEntity> clickedBuildings;

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return null;
    }

    protected override bool Filter(InputEntity entity)
    {
        return false;
    }
    
    protected override void Execute(List<InputEntity> entities)
    {

    }
}
