/*
 * Sends each SaveGame added to a game entity to all AnySaveGame listeners, passing the component's
 * save value. Listener groups and lists are copied into reused buffers so that callbacks can
 * change subscriptions.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySaveGameEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnySaveGameListener> _listenerBuffer;

    public AnySaveGameEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnySaveGameListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnySaveGameListener>();
    }

    /// <summary>
    /// Only additions are collected; removing SaveGame doesn't trigger this system.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.SaveGame.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasSaveGame;
    }

    /// <summary>
    /// With no listener entities, the loop makes no calls and the collected entities are still
    /// consumed.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.saveGame;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Shared buffer is cleared first so each listener entity's list is copied on its
                // own.
                _listenerBuffer.AddRange(listenerEntity.anySaveGameListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySaveGame(e, component.save);
                }
            }
        }
    }
}
