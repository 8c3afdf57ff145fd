/*
 * Broadcasts every newly added Active component to all listeners held by entities in the
 * AnyActiveListener group, whichever entity changed. For each collected entity that still has
 * Active, Execute walks the group snapshot in the reused _entityBuffer. For each listener entity
 * it copies the listeners before calling OnAnyActive. For example, 3 changed entities and 2
 * listener entities with 2 listeners each make 12 calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class AnyActiveEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyActiveListener> _listenerBuffer;

    public AnyActiveEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyActiveListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyActiveListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Active.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasActive;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.active;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyActiveListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyActive(e, component.value);
                }
            }
        }
    }
}
