/*
 * In the economic context, tells every entity holding an EconomicAnyTimerListener component when a
 * Timer component is added to any economic entity, passing the timer's type and expiry.
 */
using Entitas;
using System.Collections.Generic;

public sealed class EconomicAnyTimerEventSystem : ReactiveSystem<EconomicEntity>
{
    private readonly IGroup<EconomicEntity> _listeners;
    private readonly List<EconomicEntity> _entityBuffer;
    private readonly List<IEconomicAnyTimerListener> _listenerBuffer;

    public EconomicAnyTimerEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.EconomicAnyTimerListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IEconomicAnyTimerListener>();
    }
    
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) => 
        context.CreateCollector(EconomicMatcher.Timer.Added());

    /// <summary>
    /// Collected entities whose Timer was removed before Execute runs are skipped.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) => entity.hasTimer;

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.timer;
            // Every timer entity is sent to all listener entities: two new timers and three
            // listener entities give six passes over listener lists.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.economicAnyTimerListener.economicAnyTimerList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTimer(e, component.type, component.expiresAt);
                }
            }
        }
    }
}
