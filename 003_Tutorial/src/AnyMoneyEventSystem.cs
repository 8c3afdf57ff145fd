/*
 * Reports Money additions on economic entities to all AnyMoney listeners, with the current value
 * and maxValue. Collected entities that no longer carry Money are filtered out before any call.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyMoneyEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyMoneyListener> _listenerBuffer;

    public AnyMoneyEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyMoneyListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyMoneyListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.Money.Added());
    }

    protected override bool Filter(EconomicEntity entity) {
        return entity.hasMoney;
    }

    /// <summary>
    /// With 1 changed entity and 2 listener entities holding 1 and 3 listeners, the inner call runs
    /// 1 + 3 = 4 times.
    /// </summary>
    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.money;
            // The buffer is filled by GetEntities, so iterating it is unaffected by listener
            // entities that are created or destroyed in a callback.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyMoneyListener.anyMoneyList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyMoney(e, component.value, component.maxValue);
                }
            }
        }
    }
}
