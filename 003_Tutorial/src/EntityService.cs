using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;

using UnityEngine;

public class EntityService {
    Contexts _contexts;
    StaticDatabase _staticDatabase;
    int _nextId;

    List<GameEntity> _convertersBuffer;
    List<GameEntity> _shipsBuffer;
    List<GameEntity> _buffer = new List<GameEntity>();

    public int NextId {
        get { return ++_nextId; }
    }

    public void Init(Contexts contexts, StaticDatabase staticDatabase, LevelData level) {
        _contexts = contexts;
        _staticDatabase = staticDatabase;
        _nextId = level.MaxId;

        _convertersBuffer = new List<GameEntity>();
        _shipsBuffer = new List<GameEntity>();
    }

    public void Deinit() {
        _contexts = null;
        _staticDatabase = null;
    }

    public void CreateObstacle(Point pos, int stationId, int hp, bool isActive) {
        GameEntity obstacle = _contexts.game.CreateEntity();

        obstacle.AddObstacle(hp, isActive);
        obstacle.AddPosition(pos, stationId);
    }

    public void CreateCell(Point pos, int stationId) {
        GameEntity cell = _contexts.game.CreateEntity();

        cell.isCell = true;
        cell.AddPosition(pos, stationId);
    }

    /// <summary>
    /// A building of the given data on a cell of a station. A building with a lifetime works until its lifetime
    /// timer runs out; ships and ore converters join the ships and converters around them.
    /// </summary>
    public GameEntity CreateBuilding(BuildingData data, BuildingProtoComponent proto,
            int stationId, Point pos, float lifetimeSeconds, Point size) {
        GameEntity e = _contexts.game.CreateEntity();

        e.AddBuilding(data.name, data.type);
        e.AddPosition(pos, stationId);
        e.AddActive(true);

        if (lifetimeSeconds > 0) {
            e.AddTimer(TimerType.Lifetime, ConvertTimerToExpiration(_contexts.game, Settings.SecondsToTicks(lifetimeSeconds)));
        }

        if (data.type == BuildingType.Ship) {
            PlaceShip(e, proto);
        } else if (data.type == BuildingType.OreConverter) {
            PlaceOreConverter(e, proto);
        }

        return e;
    }

    void PlaceShip(GameEntity e, BuildingProtoComponent proto) {
        e.AddShip(proto.production, 0);
        UpdateShipsAndConvertersAroundShip(e);
    }

    public GameEntity CreateResearch(string id) {
        GameEntity research = _contexts.game.CreateEntity();

        research.AddResearch(id);
        return research;
    }

    public GameEntity CreateUpgrade(string id, int level) {
        GameEntity upgrade = _contexts.game.CreateEntity();

        upgrade.AddUpgrade(id, level);
        return upgrade;
    }

    /// <summary>
    /// A station of the level: the station entity, the cells of its template's ground and its obstacles, placed at
    /// the station's point on the level. Its id is the point's index on the level.
    /// </summary>
    public GameEntity CreateStation(TemplateData stationData, StationInfo stationInfo, StationSave stationSave, int id) {
        GameEntity station = _contexts.game.CreateEntity();

        station.AddStation(id, stationSave.isPaid);

        PlaceStationCells(stationData, stationInfo, id);
        PlaceStationObstacles(stationData, stationInfo, id, stationSave);

        return station;
    }

    /// <summary>
    /// A hit on the obstacle, or its end when destroy is set: with no hit points left it is gone and its cell free.
    /// Returns the hit points left.
    /// </summary>
    public int DamageObstacle(GameEntity obstacle, bool destroy) {
        int hp = destroy ? 0 : obstacle.obstacle.hp - 1;
        obstacle.ReplaceObstacle(hp, hp > 0);
        Debug.Log($"Obstacle at {obstacle.position.value}: {hp} hit points left");
        return hp;
    }

    /// <summary>The station becomes the player's: its obstacles stand and its cells take buildings.</summary>
    public void OpenStation(GameEntity station) {
        int id = station.station.id;
        station.ReplaceStation(id, true);
        foreach (var obstacle in _contexts.game.GetEntities(GameMatcher.Obstacle).Where(o => o.position.stationId == id)) {
            obstacle.ReplaceObstacle(obstacle.obstacle.hp, obstacle.obstacle.hp > 0);
        }
    }

    /// <summary>The prototype of a building kind: its production and lifetime after upgrades.</summary>
    public GameEntity CreateBuildingProto(BuildingData building, bool isUnlocked, int upgradeLevel) {
        GameEntity proto = _contexts.game.CreateEntity();

        proto.AddBuildingProto(building.name, isUnlocked, building.lifetime, upgradeLevel / Settings.VISUAL_LEVEL_UPGRADE_DIVISOR, building.production);
        return proto;
    }

    /// <summary>
    /// The prototypes of the upgrade's buildings at the upgrade's level: their data's production (or lifetime) modified
    /// once per level.
    /// </summary>
    public void ApplyUpgrade(UpgradeData upgrade, int level) {
        foreach (string name in upgrade.buildings) {
            BuildingData data = _staticDatabase.buildings.FindById(name);
            GameEntity proto = _contexts.game.GetEntitiesWithBuildingProto(name).FirstOrDefault();
            if (data == null || proto == null) {
                continue;
            }

            var p = proto.buildingProto;
            proto.ReplaceBuildingProto(name, p.isUnlocked,
                upgrade.type == UpgradeType.Lifetime ? upgrade.GetModified(data.lifetime, level) : p.lifetimeSeconds,
                level / Settings.VISUAL_LEVEL_UPGRADE_DIVISOR,
                upgrade.type == UpgradeType.Production ? upgrade.GetModified(data.production, level) : p.production);
        }
    }

    public void ActivateShip(GameEntity shipEntity, BuildingProtoComponent proto) {
        shipEntity.ReplaceActive(true);

        UpdateShipsAndConvertersAroundShip(shipEntity);
    }

    public void DeactivateShip(GameEntity entity) {
        entity.ReplaceActive(false);

        UpdateShipsAndConvertersAroundShip(entity);
    }

    public void PlaceOreConverter(GameEntity converterEntity, BuildingProtoComponent proto) {
        converterEntity.AddOreConverter(proto.production, proto.production, proto.production);

        UpdateShipsAndConvertersAroundConverter(converterEntity, true);
    }

    public void DeactivateOreConverter(GameEntity entity) {
        entity.ReplaceActive(false);

        UpdateShipsAndConvertersAroundConverter(entity, false);
    }

    void UpdateShipsAndConvertersAroundShip(GameEntity entity) {
        _convertersBuffer.Clear();
        _shipsBuffer.Clear();

        CollectAllConvertersAndShipsAroundShip(entity, _convertersBuffer, _shipsBuffer);

        UpdateShipsAndConverters(_convertersBuffer, _shipsBuffer);
    }

    void UpdateShipsAndConvertersAroundConverter(GameEntity entity, bool including) {
        List<GameEntity> converterBuffer = _convertersBuffer;
        List<GameEntity> shipsBuffer = _shipsBuffer;

        converterBuffer.Clear();
        shipsBuffer.Clear();

        CollectAllConvertersAndShipsAroundConverter(entity, converterBuffer, shipsBuffer);

        if (including) {
            UpdateShipsAndConverters(converterBuffer, shipsBuffer);
        } else {
            converterBuffer.Remove(entity);
            UpdateShipsAndConverters(converterBuffer, shipsBuffer);
        }
    }

    /// <summary>Each ship makes its prototype's production once more for every working ore converter beside it.</summary>
    void UpdateShipsAndConverters(List<GameEntity> converters, List<GameEntity> ships) {
        for (int i = 0; i < ships.Count; ++i) {
            GameEntity ship = ships[i];

            var production = GetShipEffectiveProduction(ship, _buffer);
            ship.ReplaceShip(production, _buffer.Count);
        }
    }

    void CollectAllConvertersAndShipsAroundShip(GameEntity entity, List<GameEntity> converters, List<GameEntity> ships) {
        List<GameEntity> found = FindConvertersAround(entity.position.value);

        if (ships != null) {
            ships.Add(entity);
        }

        for (int i = 0; i < found.Count; ++i) {
            GameEntity converter = found[i];

            if (converters.Contains(converter)) {
                continue;
            }

            CollectAllConvertersAndShipsAroundConverter(converter, converters, ships);
        }
    }

    void CollectAllConvertersAndShipsAroundConverter(GameEntity converter, List<GameEntity> converters, List<GameEntity> ships) {
        converters.Add(converter);

        List<GameEntity> foundShips = FindShipsAround(converter.position.value);
        for (int i = 0; i < foundShips.Count; ++i) {
            GameEntity ship = foundShips[i];

            if (ships == null || ships.Contains(ship)) {
                continue;
            }

            CollectAllConvertersAndShipsAroundShip(ship, converters, ships);
        }
    }

    List<GameEntity> FindConvertersAround(Point pos) {
        var res = new List<GameEntity>();
        FindConvertersAround(pos, res);

        return res;
    }

    /// <summary>The working ore converters on the cells next to pos (the eight around it).</summary>
    public void FindConvertersAround(Point pos, List<GameEntity> list) {
        list.Clear();

        foreach (GameEntity converter in _contexts.game.GetEntities(GameMatcher.OreConverter)) {
            if (converter.hasActive && converter.active.value && IsAround(converter.position.value, pos)) {
                list.Add(converter);
            }
        }
    }

    /// <summary>The ships on the cells next to pos (the eight around it).</summary>
    public List<GameEntity> FindShipsAround(Point pos) {
        var res = new List<GameEntity>();

        foreach (GameEntity ship in _contexts.game.GetEntities(GameMatcher.Ship)) {
            if (IsAround(ship.position.value, pos)) {
                res.Add(ship);
            }
        }

        return res;
    }

    static bool IsAround(Point a, Point b) {
        return a != b && Math.Abs(a.x - b.x) <= 1 && Math.Abs(a.y - b.y) <= 1;
    }

    public EngNotation GetShipEffectiveProduction(GameEntity ship, List<GameEntity> buffer) {
        FindConvertersAround(ship.position.value, buffer);

        var protos = _contexts.game.GetEntitiesWithBuildingProto(ship.building.id);
        EngNotation baseProduction = protos.Count > 0 ? protos.First().buildingProto.production : ship.ship.production;

        return baseProduction * (1 + buffer.Count);
    }

    /// <summary>Starts a building's lifetime again and pays for it: the refill costs what the building cost.</summary>
    public void RefillBuilding(GameEntity entity, BuildingData data, BuildingProtoComponent proto, MoneyComponent money) {
        float lifetimeSeconds = proto.lifetimeSeconds;

        _contexts.economic.ReplaceMoney(money.value - data.cost, money.maxValue);

        entity.ReplaceTimer(TimerType.Lifetime, ConvertTimerToExpiration(_contexts.game, Settings.SecondsToTicks(lifetimeSeconds)));
        entity.ReplaceActive(true);
    }

    public bool CanAutoRefill(int stationId, BuildingData data) {
        if (!HasRefillerAtStation(stationId)) {
            return false;
        }

        return _contexts.economic.money.value >= data.cost;
    }

    public bool HasRefillerAtStation(int stationId) {
        foreach (GameEntity e in _contexts.game.GetEntitiesWithBuilding(BuildingType.Refiller)) {
            if (e.position.stationId == stationId && e.active.value) {
                return true;
            }
        }

        return false;
    }

    public bool HasEngineers() {
        return _contexts.game.hasEngineers && _contexts.game.engineers.free > 0;
    }

    /// <summary>Refills the stopped buildings of the ship's station that a refiller there can pay for.</summary>
    public void CheckBuildingForRefill(GameEntity ship, MoneyComponent money) {
        int stationId = ship.position.stationId;

        GameEntity[] buildings = _contexts.game.GetEntities(GameMatcher.Building);

        for (int i = 0; i < buildings.Length; ++i) {
            GameEntity e = buildings[i];

            if (e.active.value || e.position.stationId != stationId) {
                continue;
            }

            BuildingData data = _staticDatabase.buildings.FindById(e.building.id);
            var protos = _contexts.game.GetEntitiesWithBuildingProto(e.building.id);
            if (data != null && protos.Count > 0 && CanAutoRefill(stationId, data)) {
                RefillBuilding(e, data, protos.First().buildingProto, _contexts.economic.money);
                ship.ReplaceRefillEvent(e);
                break;
            }
        }
    }

    /// <summary>The obstacles of the station's template that the save has not seen removed, active once the station is paid.</summary>
    public void PlaceStationObstacles(TemplateData stationData, StationInfo stationInfo, int id, StationSave stationSave) {
        for (int x = 0; x < stationData.width; x++) {
            for (int y = 0; y < stationData.height; y++) {
                var local = new Point(x, y);
                if (stationData.GetObstacleAt(local) == ObstacleType.None) {
                    continue;
                }

                var pos = stationInfo.point + local;
                ObstacleSave obstacleSave = stationSave.GetObstacleAt(pos);
                int hp = Settings.OBSTACLE_HP - (obstacleSave != null ? obstacleSave.damage : 0);
                if (hp > 0) {
                    CreateObstacle(pos, id, hp, stationSave.isPaid);
                }
            }
        }
    }

    /// <summary>A cell for every ground square of the station's template.</summary>
    public void PlaceStationCells(TemplateData station, StationInfo stationInfo, int id) {
        for (int x = 0; x < station.width; x++) {
            for (int y = 0; y < station.height; y++) {
                var local = new Point(x, y);
                if (station.GetGroundAt(local)) {
                    CreateCell(stationInfo.point + local, id);
                }
            }
        }
    }

    /// <summary>An engineer goes to remove the obstacle: the obstacle's timer runs out when the work is done.</summary>
    public void SendEngineer(GameEntity obstacle, int ticks) {
        var engineers = _contexts.game.engineers;
        _contexts.game.ReplaceEngineers(engineers.free - 1, engineers.maxFree);

        obstacle.ReplaceTimer(TimerType.WorkingEngineer, ConvertTimerToExpiration(_contexts.game, ticks));
    }

    public void ReturnEngineer(GameEntity obstacle) {
        obstacle.RemoveTimer();

        var engineers = _contexts.game.engineers;
        _contexts.game.ReplaceEngineers(engineers.free + 1, engineers.maxFree);
    }

    /// <summary>The ticks left until the given tick.</summary>
    public static int ConvertTimerFromExpiration(GameContext game, int expiration) {
        return expiration - game.currentTick.value;
    }

    /// <summary>The tick at which a timer of the given ticks, started now, runs out.</summary>
    public static int ConvertTimerToExpiration(GameContext game, int timeLeft) {
        return game.currentTick.value + timeLeft;
    }
}
