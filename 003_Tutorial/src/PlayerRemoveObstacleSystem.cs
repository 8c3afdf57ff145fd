using System.Collections.Generic;
using Entitas;

public sealed class PlayerRemoveObstacleSystem : PlayerInputSystem
{
    private EntityService _entityService;
    private IGroup<GameEntity> _events;

    public PlayerRemoveObstacleSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _entityService = services.entity;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputRemoveObstacle.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputRemoveObstacle;
    }

    protected override void Execute(List<InputEntity> entities)
    {

    }
    
    private void DamageObstacle(GameEntity obstacleEntity, bool destroy)
    {
    }

    public override void Cleanup()
    {
    }
}
