using System.Collections.Generic;
using Entitas;

public sealed class OreConverterEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IOreConverterListener> _listenerBuffer;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.OreConverter.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
