/*
 * Passes each ScienceStats added in the economic context to every AnyScienceStats listener as
 * production. The constructor prepares the listener group and both buffers, and Execute reuses
 * them for every changed entity and listener entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyScienceStatsEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyScienceStatsListener> _listenerBuffer;

    public AnyScienceStatsEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyScienceStatsListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyScienceStatsListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.ScienceStats.Added());
    }

    /// <summary>
    /// Entities stay collected until Execute and may lose ScienceStats in between; this check drops
    /// them.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasScienceStats;
    }

    /// <summary>
    /// Calls multiply: 3 changed entities and 2 listener entities holding 1 listener each give 3 ×
    /// 2 × 1 = 6 calls.
    /// </summary>
    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.scienceStats;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyScienceStatsListener.anyScienceStatsList);
                foreach (var listener in _listenerBuffer) {
                    // Each listener gets the changed entity, so a single listener can follow
                    // several entities.
                    listener.OnAnyScienceStats(e, component.production);
                }
            }
        }
    }
}
