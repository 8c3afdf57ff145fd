/*
 * Announces Science additions in the economic context, giving every listener on every
 * AnyScienceListener entity the changed entity and its value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyScienceEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyScienceListener> _listenerBuffer;

    public AnyScienceEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyScienceListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyScienceListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.Science.Added());
    }

    /// <summary>
    /// Skips entities that lost Science between collection and Execute, so science is only read
    /// where present.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasScience;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.science;
            // GetEntities clears and refills the reused buffer, taking a stable copy of the
            // listener group for this changed entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The copy lets a listener add or remove listeners during its call without
                // disturbing this enumeration.
                _listenerBuffer.AddRange(listenerEntity.anyScienceListener.anyScienceList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyScience(e, component.value);
                }
            }
        }
    }
}
