/*
 * Broadcasts sell-energy events in the game context. The collector gathers entities that gained
 * SellEnergyEvent, and Filter drops any that have lost it again. Execute then calls every
 * IAnySellEnergyEventListener held by entities in the AnySellEnergyEventListener group, passing
 * the event entity and the component's value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySellEnergyEventEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnySellEnergyEventListener> _listenerBuffer;

    public AnySellEnergyEventEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnySellEnergyEventListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnySellEnergyEventListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SellEnergyEvent.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasSellEnergyEvent;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.sellEnergyEvent;
            // GetEntities fills the reused _entityBuffer with the group's current members, so
            // listener entities added or removed during callbacks don't disturb this loop.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listener list is copied before the calls, so a listener may unsubscribe
                // itself inside OnAnySellEnergyEvent.
                _listenerBuffer.AddRange(listenerEntity.anySellEnergyEventListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySellEnergyEvent(e, component.value);
                }
            }
        }
    }
}
