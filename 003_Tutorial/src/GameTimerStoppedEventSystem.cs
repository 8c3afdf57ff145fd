using System.Collections.Generic;
using Entitas;

public sealed class GameTimerStoppedEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IGameTimerStoppedListener> _listenerBuffer;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.TimerStopped.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.TimerStopped.ListenersWaitingForTimerStoppedEvent;
    }

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
