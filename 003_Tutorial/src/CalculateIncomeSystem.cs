/*
 * Recomputes the economy's per-second stats whenever the buildings, or what they produce, may have
 * changed. Entitas gathers game entities on any of the listed events and Filter accepts all of
 * them. However many entities arrive in a batch, Execute makes one SyncStats call, so the stats
 * are rebuilt as a whole rather than adjusted per entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class CalculateIncomeSystem : ReactiveSystem<GameEntity>
{
    readonly Contexts _contexts;

    EconomicContext _economic;

    StaticDatabase _db;
    EntityService _entityService;

    public CalculateIncomeSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts.game)
    {
        _contexts = contexts;
        _economic = contexts.economic;
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    EconomicService _economicService;

    /// <summary>The income changes when buildings come, go, start or stop, or their prototypes or stations change.</summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Building is watched when it is added and when it is removed, so a destroyed building
        // also causes a resync; the other components count only when added.
        return context.CreateCollector(GameMatcher.Building.Added(), new TriggerOnEvent<GameEntity>(GameMatcher.Building, GroupEvent.Removed),
            GameMatcher.Active.Added(), GameMatcher.Ship.Added(), GameMatcher.BuildingProto.Added(), GameMatcher.Station.Added());
    }

    protected override bool Filter(GameEntity entity) => true;

    protected override void Execute(List<GameEntity> entities)
    {
        _economicService.SyncStats();
    }
}
