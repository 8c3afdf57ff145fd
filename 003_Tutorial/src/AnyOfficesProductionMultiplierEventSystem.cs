/*
 * Announces OfficesProductionMultiplier additions in the economic context: every listener on every
 * AnyOfficesProductionMultiplierListener entity receives the changed entity and its multiplier.
 * The work is nested loops over changed entities, listener entities and listener lists.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyOfficesProductionMultiplierEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyOfficesProductionMultiplierListener> _listenerBuffer;

    /// <summary>
    /// The constructor binds the system to the economic context; the same context supplies both the
    /// collector and the listener group.
    /// </summary>
    public AnyOfficesProductionMultiplierEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyOfficesProductionMultiplierListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyOfficesProductionMultiplierListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.OfficesProductionMultiplier.Added());
    }

    /// <summary>
    /// Entities collected earlier may have lost the component before Execute runs; they are skipped
    /// here.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasOfficesProductionMultiplier;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.officesProductionMultiplier;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the list means a listener that unsubscribes during the call neither
                // breaks the enumeration nor skips the next listener.
                _listenerBuffer.AddRange(listenerEntity.anyOfficesProductionMultiplierListener.anyOfficesProductionMultiplierList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyOfficesProductionMultiplier(e, component.multiplier);
                }
            }
        }
    }
}
