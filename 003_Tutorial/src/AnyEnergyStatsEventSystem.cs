/*
 * Announces EnergyStats additions in the economic context. For each listener entity in turn, its
 * listeners are called in list order with maxProduction, production and maxStore.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyEnergyStatsEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyEnergyStatsListener> _listenerBuffer;

    /// <summary>
    /// The listener group is looked up once and both buffers are allocated once; Execute reuses
    /// them rather than allocating on each run.
    /// </summary>
    public AnyEnergyStatsEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyEnergyStatsListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyEnergyStatsListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.EnergyStats.Added());
    }

    /// <summary>
    /// Skips collected entities that lost EnergyStats before Execute, so energyStats is only read
    /// where the component exists.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasEnergyStats;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.energyStats;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Clearing before AddRange is what keeps each listener entity's list separate in
                // the shared buffer.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyEnergyStatsListener.anyEnergyStatsList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyEnergyStats(e, component.maxProduction, component.production, component.maxStore);
                }
            }
        }
    }
}
