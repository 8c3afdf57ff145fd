/*
 * Sends each Obstacle added to a game entity to every AnyObstacle listener, with the component's
 * hp and isActive. Collector, filter and the two buffers work together so that listener callbacks
 * can change groups and lists safely during the loops.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyObstacleEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyObstacleListener> _listenerBuffer;

    public AnyObstacleEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyObstacleListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyObstacleListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Obstacle.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Drops entities that lost Obstacle between collection and Execute.
        return entity.hasObstacle;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.obstacle;
            // GetEntities clears _entityBuffer before filling it, so results from an earlier
            // changed entity don't accumulate.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyObstacleListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners get the obstacle entity itself, not the entity that holds them.
                    listener.OnAnyObstacle(e, component.hp, component.isActive);
                }
            }
        }
    }
}
