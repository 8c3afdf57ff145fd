/*
 * Broadcasts stations in the game context. When a game entity gains a Station component, every
 * IAnyStationListener on members of the AnyStationListener group receives the entity, the
 * station's id and its isPaid flag.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyStationEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyStationListener> _listenerBuffer;

    public AnyStationEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyStationListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyStationListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Station.Added());
    }

    /// <summary>
    /// Entities that lost Station after being collected are dropped, so Execute never reads a
    /// missing component.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasStation;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.station;
            // Filling the reused _entityBuffer snapshots the group, so callbacks may change
            // listener entities without breaking iteration.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listeners are copied into _listenerBuffer so a listener can unsubscribe
                // during OnAnyStation.
                _listenerBuffer.AddRange(listenerEntity.anyStationListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStation(e, component.id, component.isPaid);
                }
            }
        }
    }
}
