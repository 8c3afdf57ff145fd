/*
 * Broadcasts OfficesStats additions on economic entities, passing the component's rate to all
 * AnyOfficesStats listeners. Each changed entity is processed against a fresh copy of the listener
 * group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyOfficesStatsEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyOfficesStatsListener> _listenerBuffer;

    public AnyOfficesStatsEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyOfficesStatsListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyOfficesStatsListener>();
    }

    /// <summary>
    /// An entity collected several times before Execute appears once, so listeners hear its latest
    /// rate rather than every step.
    /// </summary>
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.OfficesStats.Added());
    }

    protected override bool Filter(EconomicEntity entity) {
        return entity.hasOfficesStats;
    }

    /// <summary>
    /// If the listener group is empty, Execute makes no calls; the collected entities are still
    /// consumed.
    /// </summary>
    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.officesStats;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Snapshot of this entity's listeners so callbacks may edit the real list.
                _listenerBuffer.AddRange(listenerEntity.anyOfficesStatsListener.anyOfficesStatsList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyOfficesStats(e, component.rate);
                }
            }
        }
    }
}
