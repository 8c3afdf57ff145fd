/*
 * Forwards each BuildingsBoost added in the economic context to every AnyBuildingsBoost listener,
 * passing its multiplier and ads values. Listener entities and their listener lists are first
 * copied into reused buffers, then called.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyBuildingsBoostEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyBuildingsBoostListener> _listenerBuffer;

    public AnyBuildingsBoostEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyBuildingsBoostListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyBuildingsBoostListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.BuildingsBoost.Added());
    }

    /// <summary>
    /// Entities stay collected until Execute, so the component may have been removed in between;
    /// this check skips those entities.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasBuildingsBoost;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.buildingsBoost;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Copying the listener list lets a listener unsubscribe inside its own callback
                // without changing the list being enumerated, which would throw.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyBuildingsBoostListener.anyBuildingsBoostList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyBuildingsBoost(e, component.multiplier, component.ads);
                }
            }
        }
    }
}
