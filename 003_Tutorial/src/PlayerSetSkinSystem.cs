using System.Collections.Generic;
using Entitas;

public sealed class PlayerSetSkinSystem : PlayerInputSystem
{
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
