/*
 * Broadcasts Energy additions in the economic context. Every listener on every AnyEnergyListener
 * entity receives the changed entity together with its value and overflow.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyEnergyEventSystem : ReactiveSystem<EconomicEntity> {

    /// <summary>
    /// The group of entities that carry listener lists; it follows listener components as they are
    /// added or removed, so no manual registration is needed here.
    /// </summary>
    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyEnergyListener> _listenerBuffer;

    public AnyEnergyEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyEnergyListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyEnergyListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.Energy.Added());
    }

    protected override bool Filter(EconomicEntity entity) {
        return entity.hasEnergy;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.energy;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The listener buffer is cleared before each listener entity's list is copied in,
                // so no listener from the previous entity is called twice. An empty listener group
                // produces no calls.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyEnergyListener.anyEnergyList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyEnergy(e, component.value, component.overflow);
                }
            }
        }
    }
}
