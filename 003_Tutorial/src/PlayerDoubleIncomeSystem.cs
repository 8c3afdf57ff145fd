using System.Collections.Generic;
using Entitas;

public sealed class PlayerDoubleIncomeSystem : PlayerInputSystem
{
    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return null;
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
