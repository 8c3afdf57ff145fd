using System.Collections.Generic;
using Entitas;

public sealed class PlayerRemoveObstacleSystem : PlayerInputSystem
{
    private EntityService _entityService;
    private IGroup<GameEntity> _events;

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
    
    private void DamageObstacle(GameEntity obstacleEntity, bool destroy)
    {
    }

    public override void Cleanup()
    {
    }
}
