/*
 * Tells every AnyBuildingRemovedInfo listener in the game context when an entity gains a
 * BuildingRemovedInfo component. The collector gathers such entities, Filter drops any that lost
 * the component in the meantime, and Execute hands each one's id, stationId and e to all
 * listeners.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyBuildingRemovedInfoEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyBuildingRemovedInfoListener> _listenerBuffer;

    public AnyBuildingRemovedInfoEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyBuildingRemovedInfoListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyBuildingRemovedInfoListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.BuildingRemovedInfo.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasBuildingRemovedInfo;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.buildingRemovedInfo;
            // GetEntities clears the reused buffer and refills it with the current listener
            // entities, so listener entities added or removed during a callback don't disturb this
            // loop.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyBuildingRemovedInfoListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners receive e, the changed entity, not listenerEntity.
                    listener.OnAnyBuildingRemovedInfo(e, component.id, component.stationId, component.e);
                }
            }
        }
    }
}
