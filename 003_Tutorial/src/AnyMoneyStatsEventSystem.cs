/*
 * Passes each MoneyStats added in the economic context to every AnyMoneyStats listener as
 * maxOfficesProduction and production. The listener group is created once in the constructor and
 * is copied into the entity buffer on each changed entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyMoneyStatsEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyMoneyStatsListener> _listenerBuffer;

    public AnyMoneyStatsEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyMoneyStatsListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyMoneyStatsListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.MoneyStats.Added());
    }

    /// <summary>
    /// Re-checks the component because collected entities stay in the collector until Execute, and
    /// MoneyStats may be gone by then.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasMoneyStats;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.moneyStats;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The copy keeps the enumeration stable if a listener removes itself from its own
                // list while being called.
                _listenerBuffer.AddRange(listenerEntity.anyMoneyStatsListener.anyMoneyStatsList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyMoneyStats(e, component.maxOfficesProduction, component.production);
                }
            }
        }
    }
}
