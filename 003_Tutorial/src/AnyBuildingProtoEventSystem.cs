/*
 * Broadcasts each newly added BuildingProto component to every listener on entities in the
 * AnyBuildingProtoListener group, passing the component's fields one by one rather than the
 * component. The loops run per changed entity, then per listener entity, then per listener. So
 * with 2 changed entities and 3 listeners in total, each listener is called twice, once per
 * entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class AnyBuildingProtoEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyBuildingProtoListener> _listenerBuffer;

    public AnyBuildingProtoEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyBuildingProtoListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyBuildingProtoListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.BuildingProto.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasBuildingProto;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.buildingProto;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Copying the listeners first keeps the inner loop valid if a callback adds or
                // removes listeners on that entity.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyBuildingProtoListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyBuildingProto(e, component.id, component.isUnlocked, component.lifetimeSeconds,
                        component.visualUpgradeLevel, component.production);
                }
            }
        }
    }
}
