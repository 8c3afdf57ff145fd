/*
 * Tells every entity holding a GameAnyTimerStoppedListener component when a TimerStopped component
 * is added to any game entity, passing the entity and the stopped timer's type.
 * GameTimerStoppedEventSystem handles the same add for listeners on the entity itself.
 */
using System.Collections.Generic;
using Entitas;

public sealed class GameAnyTimerStoppedEventSystem : ReactiveSystem<GameEntity>
{
    private readonly IGroup<GameEntity> _listeners;
    private readonly List<GameEntity> _entityBuffer;
    private readonly List<IGameAnyTimerStoppedListener> _listenerBuffer;

    public GameAnyTimerStoppedEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.GameAnyTimerStoppedListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IGameAnyTimerStoppedListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.TimerStopped.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasTimerStopped;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            var component = e.timerStopped;
            // Each stopped entity goes to all listener entities, so with no listener entities the
            // component is collected but nothing is called.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.gameAnyTimerStoppedListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTimerStopped(e, component.type);
                }
            }
        }
    }
}
