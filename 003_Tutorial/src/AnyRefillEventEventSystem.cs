/*
 * Delivers each RefillEvent added to a game entity to every AnyRefillEvent listener, passing the
 * component's target. Listener entities are snapshotted for each changed entity, and their
 * listener lists are copied before the calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyRefillEventEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyRefillEventListener> _listenerBuffer;

    public AnyRefillEventEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyRefillEventListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyRefillEventListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.RefillEvent.Added());
    }

    /// <summary>
    /// Collected entities whose RefillEvent has been removed since are skipped.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasRefillEvent;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.refillEvent;
            // A fresh snapshot per changed entity, so a listener entity created by an earlier
            // callback is also called for later events.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyRefillEventListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners receive e, the entity carrying the refill event.
                    listener.OnAnyRefillEvent(e, component.target);
                }
            }
        }
    }
}
