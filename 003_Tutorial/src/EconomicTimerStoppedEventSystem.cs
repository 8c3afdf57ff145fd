using System.Collections.Generic;
using Entitas;

public sealed class EconomicTimerStoppedEventSystem : ReactiveSystem<EconomicEntity>
{
    private readonly List<IEconomicTimerStoppedListener> _listenerBuffer;

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context)
    {
        return context.CreateCollector(EconomicMatcher.TimerStopped.Added());
    }

    protected override bool Filter(EconomicEntity entity)
    {
        return entity.TimerStopped.ListenersWaitingForTimerStoppedEvent;
    }

    protected override void Execute(List<EconomicEntity> entities)
    {
    }
}
