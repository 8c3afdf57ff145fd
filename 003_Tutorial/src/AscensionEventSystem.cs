using System.Collections.Generic;
using Entitas;

public sealed class AscensionEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IAscensionListener> _listenerBuffer;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Ascension.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.Ascension.AscensionFinishedEventActivated;
    }

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
