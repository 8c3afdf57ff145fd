/*
 * Initialize builds the world in dependency order. First come the game singletons and the economy,
 * then the stations with their cells. Next come the research and upgrade entities, then the
 * building prototypes, and only then are the upgrades applied to the prototypes. After that come
 * the saved buildings and the engineers, which look up cells and obstacles by position. One
 * SyncStats at the end fills the stats that start at zero. TearDown resets every context.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;

/// <summary>
/// Creates the world of a map from its level and the player's save: the map's singletons, the economy, the
/// stations with their cells and obstacles, the building prototypes, the researches and upgrades bought and the
/// buildings built. A new game starts with the start money and tools, and with the stations that cost nothing.
/// </summary>
public class CreateGameSystem : IInitializeSystem, ITearDownSystem
{
    Contexts _contexts;
    EntityService _entityService;
    EconomicService _economicService;
    StaticDatabase _db;
    private PlayerSave _save;
    private LevelData _level;

    public CreateGameSystem(Contexts contexts, Services services, StaticDatabase db, PlayerSave save)
    {
        _contexts = contexts;
        _entityService = services.entity;
        _economicService = services.economic;
        _db = db;
        _save = save;
        _level = services.level;
    }
    
    public void Initialize()
    {
        var game = _contexts.game;
        var economic = _contexts.economic;
        var newGame = _save.IsNewGame();
        var money = _save.economic.money;

        game.SetMap(_level.id);
        game.SetCurrentTick(0);
        game.SetAscension(_save.economic.ascension);
        game.SetTutorial(_save.tutorial.stage);
        game.SetEngineers(0, 0);

        // A new game starts with PLAYER_START_MONEY, while the highest money ever held takes the
        // larger of the saved money and the saved maximum; for example, a saved 500 and a saved
        // maximum of 300 give 500.
        economic.SetMoney(newGame ? Settings.PLAYER_START_MONEY : money, EngNotation.Max(money, _save.economic.maxMoney));
        economic.SetEnergy(_save.economic.energy, false);
        economic.SetScience(_save.economic.science);
        economic.SetCurrentSkin(_save.economic.currentSkin);
        economic.SetPremiumAccount(_save.economic.premiumLevel);
        // A saved multiplier of zero or below is read as unset and becomes the neutral 1.
        economic.SetOfficesProductionMultiplier(_save.economic.moneyProductionMultiplier > 0 ? _save.economic.moneyProductionMultiplier : 1f);
        // A boost lasts only for the ticks it had left.
        bool boosted = _save.economic.buildingsBoostMultiplier > 0 && _save.economic.buildingsBoostExpireTime > 0;
        economic.SetBuildingsBoost(boosted ? _save.economic.buildingsBoostMultiplier : 1f, false);
        if (boosted) economic.buildingsBoostEntity.AddTimer(TimerType.Production, EntityService.ConvertTimerToExpiration(game, _save.economic.buildingsBoostExpireTime));
        // Outside a new game, the tool count is the sum over every saved tool entry, whatever its
        // type.
        economic.SetPlayerInventory(newGame ? Settings.PLAYER_START_TOOLS : _save.inventory.tools.Sum(t => t.count),
            new List<SkinType>(_save.inventory.skins), _save.inventory.allObstaclesRemoved);
        // The stats start at zero here and are filled only by the SyncStats call at the end, once
        // every building exists.
        economic.SetMoneyStats(EngNotation.zero, EngNotation.zero);
        economic.SetEnergyStats(EngNotation.zero, EngNotation.zero, _db.maxEnergyStore);
        economic.SetScienceStats(EngNotation.zero);
        economic.SetOfficesStats(EngNotation.zero);

        foreach (var info in _level.stations)
        {
            // The station id comes from the station's point and the level width, so the same point
            // always yields the same id; saved stations are matched by that id.
            int id = info.point.LinearIndex(_level.width);
            var template = _db.templates.FindTemplate(info.templateId);
            // A station that is missing from the save gets a fresh record: it is paid only when
            // IsFree says so, and it has no changed obstacles.
            var station = _save.map.stations.FirstOrDefault(s => s.id == id)
                ?? new StationSave { id = id, isPaid = IsFree(id), modifiedObstacles = new List<ObstacleSave>() };
            // A station whose template is not found is not created, and so its cells are not
            // created either.
            if (template != null) _entityService.CreateStation(template, info, station, id);
        }

        foreach (var research in _save.map.researches) _entityService.CreateResearch(research.id);
        foreach (var upgrade in _save.map.upgrades) _entityService.CreateUpgrade(upgrade.id, upgrade.level);

        // Prototypes must exist before the saved upgrades are applied to them, and before
        // CreateBuilding runs, because CreateBuilding returns early when it finds no prototype.
        foreach (BuildingData data in _db.buildings.GetBuildings())
        {
            var proto = _save.proto.buildings.FirstOrDefault(p => p.buildingId == data.name);
            // A prototype with no saved record starts at upgrade level 0.
            _entityService.CreateBuildingProto(data, IsUnlocked(data), proto != null ? proto.upgradeLevel : 0);
        }
        foreach (var upgrade in _save.map.upgrades)
        {
            var data = _db.upgrades.FindUpgrade(upgrade.id);
            // An upgrade id that is no longer in the database gets no effect, although its entity
            // was already created above.
            if (data != null) _entityService.ApplyUpgrade(data, upgrade.level);
        }

        // Buildings come after the stations, because each one looks up the cell at its position to
        // find its station.
        foreach (var pack in _save.map.buildings) CreateBuilding(pack, game);
        foreach (var engineer in _save.map.engineers)
        {
            // A saved engineer re-arms its timer on the obstacle at its cell; if that cell has no
            // obstacle, the engineer is dropped.
            var obstacle = game.GetEntitiesWithPosition(engineer.p).FirstOrDefault(e => e.hasObstacle);
            obstacle?.AddTimer(TimerType.WorkingEngineer, EntityService.ConvertTimerToExpiration(game, engineer.t));
        }

        _economicService.SyncStats();

        Debug.Log($"Map {_level.id} '{_level.name}' created: {_level.stations.Length} stations, money {economic.money.value}, energy {economic.energy.value}, science {economic.science.value}");
    }

    /// <summary>A station that costs nothing is the player's from the start.</summary>
    private bool IsFree(int stationId)
    {
        var data = _db.stations.FindStation(stationId);
        // A station missing from the database counts as free, just like one with a cost of zero or
        // less.
        return data == null || data.cost <= 0;
    }

    /// <summary>A building is unlocked unless a research that is not bought unlocks it.</summary>
    private bool IsUnlocked(BuildingData data)
    {
        // Example: a building named by two researches is unlocked only when both are in the save;
        // a building named by no research is unlocked, because All over an empty sequence is true.
        return _db.researches.GetResearches()
            .Where(r => r.buildings.Contains(data.name))
            .All(r => _save.map.researches.Any(s => s.id == r.Id));
    }

    /// <summary>The saved buildings of one kind: each on its cell, with the lifetime it had left (t, in ticks).</summary>
    private void CreateBuilding(BuildingPackSave buildingPackSave, GameContext gameContext)
    {
        var data = _db.buildings.FindById(buildingPackSave.buildingId);
        var proto = gameContext.GetEntitiesWithBuildingProto(buildingPackSave.buildingId).FirstOrDefault();
        if (data == null || proto == null) return;

        foreach (var saved in buildingPackSave.l)
        {
            var cell = gameContext.GetEntitiesWithPosition(saved.p).FirstOrDefault(e => e.isCell);
            // A position with no cell puts the building on station 0.
            int stationId = cell != null ? cell.position.stationId : 0;
            // The building is created with a lifetime of 0; any remaining lifetime is restored
            // below as a timer.
            var building = _entityService.CreateBuilding(data, proto.buildingProto, stationId, saved.p, 0, data.size);
            // Time left means the building is still running, so its timer is re-armed for the
            // remaining ticks. No time left on a kind that has a lifetime means the lifetime was
            // spent, so the building starts inactive. Kinds without a lifetime stay as they were
            // created.
            if (saved.t > 0)
            {
                building.AddTimer(TimerType.Lifetime, EntityService.ConvertTimerToExpiration(gameContext, saved.t));
            }
            else if (data.lifetime > 0)
            {
                building.ReplaceActive(false);
            }
        }
    }

    public void TearDown()
    {
        // Clears every context, so a later Initialize starts from an empty world.
        _contexts.Reset();
    }
}
