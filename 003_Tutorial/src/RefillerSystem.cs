/*
 * Each tick, every Refiller building whose active flag is set asks EntityService to check its
 * buildings for a refill paid from the economic context's money. The refillers are copied to an
 * array first, so changes to that set during the checks do not disturb the loop.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine.Assertions;

public class RefillerSystem : IExecuteSystem {

    private GameContext _gameContext;
    private EconomicContext _economicContext;
    private EconomicService _economicService;
    private EntityService _entityService;
    private StaticDatabase _db;

    private List<GameEntity> _refilledBuildings;
    private List<GameEntity> _buffer;

    public RefillerSystem(Contexts contexts, Services services, StaticDatabase db)
    {
        _gameContext = contexts.game;
        _economicContext = contexts.economic;
        _economicService = services.economic;
        _entityService = services.entity;
        _db = db;
    }

    /// <summary>A working refiller refills a stopped building of its station when the money is there.</summary>
    public void Execute()
    {
        foreach (var refiller in _gameContext.GetEntitiesWithBuilding(BuildingType.Refiller).ToArray())
        {
            // An inactive refiller is passed over until it is active again.
            if (refiller.active.value)
                _entityService.CheckBuildingForRefill(refiller, _economicContext.money);
        }
    }
}
