using System.Collections.Generic;
using Entitas;

public sealed class PlayerSellEnergySystem : PlayerInputSystem, ICleanupSystem
{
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
    
    public override void Cleanup()
    {
    }
}
