/*
 * Broadcasts each newly added Building component, as its id and type, to every listener on
 * entities in the AnyBuildingListener group. Filter skips entities whose Building was removed
 * again before the system ran.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class AnyBuildingEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyBuildingListener> _listenerBuffer;

    public AnyBuildingEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyBuildingListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyBuildingListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Building.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasBuilding;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.building;
            // GetEntities clears and refills the shared _entityBuffer, so the group snapshot is
            // rebuilt for each changed entity without allocating. The listeners are copied per
            // listener entity before any of them is called.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyBuildingListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyBuilding(e, component.id, component.type);
                }
            }
        }
    }
}
