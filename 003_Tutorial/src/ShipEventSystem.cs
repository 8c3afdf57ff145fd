using System.Collections.Generic;
using Entitas;

public sealed class ShipEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IShipListener> _listenerBuffer;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Ship.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
