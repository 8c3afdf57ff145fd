/*
 * Sends each newly added Active component to the listeners stored on that same entity. Filter
 * skips entities that lost Active or lack ActiveListener by the time the system runs. Execute
 * calls OnActive over a copy of the listener list, so a callback that edits the list does not
 * disturb the loop.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class ActiveEventSystem : ReactiveSystem<GameEntity> {

    readonly List<IActiveListener> _listenerBuffer;

    public ActiveEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new List<IActiveListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Active.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasActive && entity.hasActiveListener;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.active;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.activeListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnActive(e, component.value);
            }
        }
    }
}
