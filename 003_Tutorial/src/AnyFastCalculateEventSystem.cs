/*
 * Notifies every AnyFastCalculate listener in the economic context when an entity gains a
 * FastCalculate component, passing outTime, moneyIncome and scienceIncome. Changed entities are
 * handled in collector order, and for each one every listener entity is visited.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyFastCalculateEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyFastCalculateListener> _listenerBuffer;

    public AnyFastCalculateEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyFastCalculateListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyFastCalculateListener>();
    }

    /// <summary>
    /// Only additions trigger this system; removing FastCalculate collects nothing here.
    /// </summary>
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.FastCalculate.Added());
    }

    protected override bool Filter(EconomicEntity entity) {
        return entity.hasFastCalculate;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per changed entity, so all listeners for that entity see
            // the same values even if one of them changes the component.
            var component = e.fastCalculate;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // A snapshot of the list, so listeners may add or remove themselves while being
                // called.
                _listenerBuffer.AddRange(listenerEntity.anyFastCalculateListener.anyFastCalculateList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyFastCalculate(e, component.outTime, component.moneyIncome, component.scienceIncome);
                }
            }
        }
    }
}
