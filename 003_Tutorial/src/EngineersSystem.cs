using System.Collections.Generic;
using Entitas;

public sealed class EngineersSystem : ReactiveSystem<GameEntity>
{
    readonly Contexts _contexts;
    EntityService _entityService;

    public EngineersSystem(Contexts contexts, Services services) : base(contexts.game)
    {
        _contexts = contexts;
        _entityService = services.entity;
    }

    /// <summary>An engineer's work on an obstacle is done when its timer runs out: the obstacle is gone and the engineer free again.</summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.TimerStopped.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasTimerStopped && entity.timerStopped.type == TimerType.WorkingEngineer && entity.hasObstacle;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            e.ReplaceObstacle(0, false);
            var engineers = _contexts.game.engineers;
            _contexts.game.ReplaceEngineers(engineers.free + 1, engineers.maxFree);
        }
    }
}
