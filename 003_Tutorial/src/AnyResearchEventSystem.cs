/*
 * Reports Research additions on game entities to every AnyResearch listener, passing the
 * component's id. Entities gathered by the collector go through Filter and then through every
 * listener of every listener entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyResearchEventSystem : ReactiveSystem<GameEntity> {

    readonly IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IAnyResearchListener> _listenerBuffer;

    public AnyResearchEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyResearchListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyResearchListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Research.Added());
    }

    /// <summary>
    /// Re-checks the component, because it may be gone by the time Execute runs.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasResearch;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.research;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the list before the calls lets a listener unsubscribe while it is being
                // called.
                _listenerBuffer.AddRange(listenerEntity.anyResearchListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Repeated additions to one entity before Execute are reported once, with the
                    // id current at that time.
                    listener.OnAnyResearch(e, component.id);
                }
            }
        }
    }
}
