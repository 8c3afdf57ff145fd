/*
 * Calls the listeners stored on a game entity itself when a TimerStopped component is added to it,
 * passing the stopped timer's type.
 */
using System.Collections.Generic;
using Entitas;

public sealed class GameTimerStoppedEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IGameTimerStoppedListener> _listenerBuffer;

    public GameTimerStoppedEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new List<IGameTimerStoppedListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.TimerStopped.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        // Both components must still be present at Execute time; entities lacking either are
        // dropped.
        return entity.hasTimerStopped && entity.hasGameTimerStoppedListener;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            var component = e.timerStopped;
            _listenerBuffer.Clear();
            // Copying first lets a listener unsubscribe itself during OnTimerStopped without
            // altering the list being iterated.
            _listenerBuffer.AddRange(e.gameTimerStoppedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnTimerStopped(e, component.type);
            }
        }
    }
}
