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

    /// <summary>
    /// An engineer's hit on an obstacle lands when its timer runs out, a hit each OBSTACLE_HP-th of the time to remove
    /// an obstacle: the engineer works on until no hit points are left, then the obstacle is gone and the engineer
    /// comes back, free again.
    /// </summary>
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
            if (_entityService.DamageObstacle(e, false) > 0)
            {
                e.ReplaceTimer(TimerType.WorkingEngineer, EntityService.ConvertTimerToExpiration(_contexts.game, Settings.ObstacleRemoveTimeTicks() / Settings.OBSTACLE_HP));
                continue;
            }

            e.ReplaceEngineerSentEvent(e, false);
            var engineers = _contexts.game.engineers;
            _contexts.game.ReplaceEngineers(engineers.free + 1, engineers.maxFree);
        }
    }
}
