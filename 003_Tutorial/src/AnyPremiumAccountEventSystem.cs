/*
 * Tells every AnyPremiumAccount listener in the economic context when an entity gains a
 * PremiumAccount component, passing its level. Collected entities pass through Filter, then each
 * is sent to every listener on every listener entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyPremiumAccountEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyPremiumAccountListener> _listenerBuffer;

    public AnyPremiumAccountEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyPremiumAccountListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyPremiumAccountListener>();
    }

    /// <summary>
    /// Only additions trigger this system; removing PremiumAccount collects nothing.
    /// </summary>
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.PremiumAccount.Added());
    }

    protected override bool Filter(EconomicEntity entity) {
        return entity.hasPremiumAccount;
    }

    /// <summary>
    /// The call count is changed entities times listeners: 1 changed entity and 4 listeners spread
    /// over 2 listener entities give 4 calls.
    /// </summary>
    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.premiumAccount;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying lets a listener detach itself inside OnAnyPremiumAccount without
                // breaking this loop.
                _listenerBuffer.AddRange(listenerEntity.anyPremiumAccountListener.anyPremiumAccountList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyPremiumAccount(e, component.level);
                }
            }
        }
    }
}
