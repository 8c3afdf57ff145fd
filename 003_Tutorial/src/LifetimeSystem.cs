/*
 * Switches off buildings whose lifetime has ended. Entitas collects entities that gain
 * TimerStopped, and Filter keeps only buildings whose stopped timer is of type Lifetime. Execute
 * then sets Active to false and drops each such building from the refilled list.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LifetimeSystem : ReactiveSystem<GameEntity>, ICleanupSystem
{
    readonly Contexts _contexts;
    StaticDatabase _db;

    EntityService _entityService;
    EconomicService _economicService;

    IGroup<GameEntity> _events;

    List<GameEntity> _refilledBuildings = new List<GameEntity>();

    public LifetimeSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts.game)
    {
        _contexts = contexts;
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    /// <summary>A building stops working when its lifetime runs out, until it is refilled.</summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.TimerStopped.Added());
    }

    /// <summary>
    /// Stopped timers of other types, such as WorkingEngineer on obstacles, pass through this
    /// system untouched.
    /// </summary>
    protected override bool Filter(GameEntity entity) => entity.hasTimerStopped && entity.timerStopped.type == TimerType.Lifetime && entity.hasBuilding;

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            e.ReplaceActive(false);
            _refilledBuildings.Remove(e);
        }
    }

    public void Cleanup()
    {
    }
}
