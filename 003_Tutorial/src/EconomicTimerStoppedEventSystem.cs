/*
 * Calls the listeners stored on an economic entity itself when a TimerStopped component is added
 * to it, passing the stopped timer's type.
 */
using System.Collections.Generic;
using Entitas;

public sealed class EconomicTimerStoppedEventSystem : ReactiveSystem<EconomicEntity>
{
    private readonly List<IEconomicTimerStoppedListener> _listenerBuffer;

    public EconomicTimerStoppedEventSystem(Contexts contexts) : base(contexts.economic) {
        _listenerBuffer = new List<IEconomicTimerStoppedListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context)
    {
        return context.CreateCollector(EconomicMatcher.TimerStopped.Added());
    }

    protected override bool Filter(EconomicEntity entity)
    {
        // Requires both components, so a stopped timer on an entity without
        // EconomicTimerStoppedListener notifies nobody here.
        return entity.hasTimerStopped && entity.hasEconomicTimerStoppedListener;
    }

    protected override void Execute(List<EconomicEntity> entities)
    {
        foreach (var e in entities) {
            var component = e.timerStopped;
            // The buffer is shared across entities, so it is cleared before each entity's
            // listeners are copied in.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.economicTimerStoppedListener.economicTimerStoppedList);
            foreach (var listener in _listenerBuffer) {
                listener.OnTimerStopped(e, component.type);
            }
        }
    }
}
