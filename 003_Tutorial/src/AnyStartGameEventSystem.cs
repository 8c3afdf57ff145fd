/*
 * Broadcasts game starts in the economic context. When an economic entity gains StartGame, each
 * IAnyStartGameListener in anyStartGameList on members of the AnyStartGameListener group receives
 * that entity and the component's moneyProfit, researchProfit, energyProfit and time. Buffers are
 * reused across runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyStartGameEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyStartGameListener> _listenerBuffer;

    public AnyStartGameEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyStartGameListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyStartGameListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.StartGame.Added());
    }

    /// <summary>
    /// Skips entities whose StartGame was removed after collection, so e.startGame is only read
    /// while present.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasStartGame;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.startGame;
            // The group is copied into _entityBuffer first, so callbacks may create or destroy
            // listener entities safely for this pass.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Snapshot of this entity's listeners: one removing itself mid-loop doesn't change
                // the list being walked.
                _listenerBuffer.AddRange(listenerEntity.anyStartGameListener.anyStartGameList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStartGame(e, component.moneyProfit, component.researchProfit, component.energyProfit, component.time);
                }
            }
        }
    }
}
