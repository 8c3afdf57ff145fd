using System.Collections.Generic;
using Entitas;

public sealed class SkipTimeSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EntityService _entityService;

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return null;
    }

    protected override bool Filter(InputEntity entity)
    {
        return false;
    }

    private int calculateNewAbsoluteTick(float secondsPassed, int expiresAt)
    {
        return 0;
    }

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
