/*
 * Tells every AnyBuildingRemovedListener when any entity loses its Building component. The trigger
 * fires on removal, and Filter keeps only entities that still lack Building when the system runs,
 * so one that got Building back in between is not reported. Listeners receive just the entity,
 * since the component is gone.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class AnyBuildingRemovedEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyBuildingRemovedListener> _listenerBuffer;

    public AnyBuildingRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyBuildingRemovedListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyBuildingRemovedListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(new TriggerOnEvent<GameEntity>(GameMatcher.Building, GroupEvent.Removed));
    }

    protected override bool Filter(GameEntity entity) {
        return !entity.hasBuilding;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            // Unlike the add-based systems, listeners from all listener entities are merged into
            // one buffer first and then called. The buffer is cleared once per removed entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.AddRange(listenerEntity.anyBuildingRemovedListener.value);
            }
            foreach (var listener in _listenerBuffer) {
                listener.OnAnyBuildingRemoved(e);
            }
        }
    }
}
