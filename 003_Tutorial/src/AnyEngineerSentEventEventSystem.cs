/*
 * Delivers each EngineerSentEvent added to a game entity to every AnyEngineerSentEvent listener,
 * along with the component's obstacle and forward fields. The listener group is read afresh for
 * every changed entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyEngineerSentEventEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyEngineerSentEventListener> _listenerBuffer;

    public AnyEngineerSentEventEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyEngineerSentEventListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyEngineerSentEventListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.EngineerSentEvent.Added());
    }

    /// <summary>
    /// Guards against entities whose EngineerSentEvent was removed after they were collected.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasEngineerSentEvent;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.engineerSentEvent;
            // Taking a fresh copy of the group for each changed entity means a listener entity
            // created by an earlier callback is also called for the later events in the same
            // Execute.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyEngineerSentEventListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners get the entity that carries the event, so one listener can tell
                    // several events apart within a single Execute.
                    listener.OnAnyEngineerSentEvent(e, component.obstacle, component.forward);
                }
            }
        }
    }
}
