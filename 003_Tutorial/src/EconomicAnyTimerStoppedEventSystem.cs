/*
 * Tells every entity holding an EconomicAnyTimerStoppedListener component when a TimerStopped
 * component is added to any economic entity, passing that entity and the stopped timer's type.
 * EconomicTimerStoppedEventSystem reacts to the same component but notifies only listeners on the
 * stopped entity itself.
 */
using Entitas;
using System.Collections.Generic;

public sealed class EconomicAnyTimerStoppedEventSystem : ReactiveSystem<EconomicEntity>
{
    private readonly IGroup<EconomicEntity> _listeners;
    private readonly List<EconomicEntity> _entityBuffer;
    private readonly List<IEconomicAnyTimerStoppedListener> _listenerBuffer;

    public EconomicAnyTimerStoppedEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.EconomicAnyTimerStoppedListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IEconomicAnyTimerStoppedListener>();
    }
    
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) => 
        context.CreateCollector(EconomicMatcher.TimerStopped.Added());

    protected override bool Filter(EconomicEntity entity) => entity.hasTimerStopped;

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.timerStopped;
            // Listener entities are re-read for each stopped entity, so one that joins the group
            // during a callback is reached from the next stopped entity onward.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.economicAnyTimerStoppedListener.economicAnyTimerStoppedList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTimerStopped(e, component.type);
                }
            }
        }
    }
}
