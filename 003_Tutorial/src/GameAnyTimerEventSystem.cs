/*
 * Tells every entity holding a GameAnyTimerListener component when a Timer component is added to
 * any game entity, passing that entity with the timer's type and expiry.
 */
using System.Collections.Generic;
using Entitas;

public sealed class GameAnyTimerEventSystem : ReactiveSystem<GameEntity>
{
    private readonly IGroup<GameEntity> _listeners;
    private readonly List<GameEntity> _entityBuffer;
    private readonly List<IGameAnyTimerListener> _listenerBuffer;

    public GameAnyTimerEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.GameAnyTimerListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IGameAnyTimerListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Timer.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities whose Timer was removed after collection are skipped rather than reported.
        return entity.hasTimer;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            // The timer is read once per entity, before the listener loop, and the same type and
            // expiry go to every listener.
            var component = e.timer;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.gameAnyTimerListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTimer(e, component.type, component.expiresAt);
                }
            }
        }
    }
}
