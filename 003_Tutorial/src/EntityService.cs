using System;
using System.Collections.Generic;
using Entitas;

using UnityEngine;
using _GAME.Scripts.Client.Game.Input.Components;

public class EntityService {
    Contexts _contexts;
    StaticDatabase _staticDatabase;
    int _nextId;

    List<GameEntity> _convertersBuffer;
    List<GameEntity> _shipsBuffer;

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

        var s = new Point(1, 1);

        obstacle.AddObstacle(hp, isActive);
        obstacle.AddGrid(true, pos, s);
        obstacle.AddStationShared(stationId);
    }

    public void CreateCell(Point pos, int stationId) {
        GameEntity cell = _contexts.game.CreateEntity();

        var s = new Point(1, 1);

        cell.AddCell();
        cell.AddGrid(true, pos, s);
        cell.AddStationShared(stationId);
    }

    public GameEntity CreateBuilding(BuildingData data, BuildingProtoComponent proto,
            int stationId, Point pos, float lifetimeSeconds, Point size) {
        GameEntity e = _contexts.game.CreateEntity();

        float time = Time.time;

        var state = new Enum<BuildingState>(lifetimeSeconds <= 0 ? BuildingState.State1 : BuildingState.State5);

        var size2 = new Point(size.X, size.Y);

        e.AddBuilding(time, state);
        e.AddBuildingData(proto, data);
        e.AddGrid(false, pos, size2);
        e.AddStationShared(stationId);

        e.AddProduction(true);

        if (proto.Type == BuildingType.Type7) {
            PlaceShip(e, proto);
        } else if (proto.Type == BuildingType.Type9) {
            CreateResearch(data.Id);
        }

        return e;
    }

    void PlaceShip(GameEntity e, BuildingProtoComponent proto) {
        e.AddEffectiveProduction(proto.Production, proto.Production);

        foreach (GameEntity otherEntity in _contexts.game.GetEntities(GameMatcher.IdleShip)) {
            if (otherEntity.production.IsEnabled && otherEntity.gridPlacement.Contains(e.gridPlacement.Position) && !otherEntity.statusProduction.IsBusy && otherEntity.statusProduction.IsDeactivate) {
                e.isPlaced = true;
                otherEntity.statusProduction.IsBusy = true;
                otherEntity.statusProduction.IsDeactivate = false;
            }
        }
    }

    public GameEntity CreateResearch(string id) {
        GameEntity research = _contexts.game.CreateEntity();
        var d = _staticDatabase.Researches.GetData(id);

        research.AddResearch(d.Id, 0);
        return research;
    }

    public GameEntity CreateUpgrade(string id, int level) {
        GameEntity upgrade = _contexts.game.CreateEntity();
        int i = _staticDatabase.Upgrades.GetIndex(id);

        upgrade.AddUpgrade(i, level, 0);
        return upgrade;
    }

    public void CreateStation(TemplateData stationData, StationInfo stationInfo, StationSave stationSave) {
        GameEntity station = _contexts.game.CreateEntity();

        station.AddStation(stationInfo.Id, stationSave.State);

        for (int i = 0; i < stationInfo.BuildingList.Count; ++i) {
            SlotData slot = stationInfo.BuildingList[i];
            BuildingProtoComponent proto = _staticDatabase.Global.GetBuildingProto(slot.Type);

            BuildingData data = proto.GetBuildingData(stationData, slot.Id);

            var info = new BuildingInfoInitializer(
                _staticDatabase.Global.PeopleLifetimeSeconds,
                stationSave.State == StationState.Opened
            );

            GameEntity building = CreateBuilding(
                data,
                proto,
                station.stationInfo.Id,
                slot.Position,
                info.LifetimeSeconds,
                slot.Size
            );

            var skin = SkinController.FindStor(building.buildingInfo.Name);
            if (skin != null) {
                building.AddSkin(skin.DefaultIndex);
            }
        }

        PlaceStationObstacles(stationData, stationInfo, station.stationInfo.Id, stationSave);
        PlaceStationCells(stationData, stationInfo, station.stationInfo.Id);
        UpdateShipsAndConvertersAroundShip(station);
    }

    public void CreateBuildingProto(BuildingData building) {
        switch (building.Proto.Type) {
            case BuildingType.Type4:
            case BuildingType.Type5:
            case BuildingType.Type6:
                _contexts.input.CreateEntity().AddInputBuild(
                    building.Proto,
                    building,
                    -1,
                    new Point(),
                    building.Proto.LifetimeSeconds,
                    building.Proto.Size,
                    1
                );
                break;
        }
    }

    public void ActivateShip(GameEntity shipEntity, BuildingProtoComponent proto) {
        PlaceShip(shipEntity, proto);

        shipEntity.statusProduction.IsDeactivate = false;

        UpdateShipsAndConvertersAroundShip(shipEntity);
    }

    public void DeactivateShip(GameEntity entity) {
        entity.isPlaced = false;
        entity.statusProduction.IsDeactivate = true;
    }

    public void PlaceOreConverter(GameEntity converterEntity, BuildingProtoComponent proto) {
        converterEntity.AddEffectiveProduction(proto.Production, proto.Production);

        foreach (GameEntity otherEntity in _contexts.game.GetEntities(GameMatcher.Converter)) {
            if (!otherEntity.isActiveConverter && otherEntity.production.IsEnabled
                    && converterEntity.id.Value != otherEntity.id.Value
                    && otherEntity.gridPlacement.Contains(converterEntity.gridPlacement.Position)) {
                converterEntity.isActiveConverter = true;
                otherEntity.isActiveConverter = true;

                UpdateShipsAndConvertersAroundConverter(converterEntity, false);
            }
        }
    }

    public void DeactivateOreConverter(GameEntity entity) {
        entity.isActiveConverter = false;

        foreach (GameEntity other in _contexts.game.GetEntities(GameMatcher.Converter)) {
            if (other.isActiveConverter && other.production.IsEnabled && other.gridPlacement.Contains(entity.gridPlacement.Position)) {
                entity.isActiveConverter = true;
            }
        }

        UpdateShipsAndConvertersAroundConverter(entity, false);
    }

    void UpdateShipsAndConvertersAroundShip(GameEntity entity) {
        GameEntity[] ships = _contexts.game.GetEntities(GameMatcher.Ship);

        _convertersBuffer.Clear();

        foreach (GameEntity ship in ships) {
            if (ship.isPlaced && ship.hasStationShared && ship.stationShared.Id == entity.id.Value) {
                CollectAllConvertersAndShipsAroundShip(ship, _convertersBuffer, null);
            }
        }

        UpdateShipsAndConverters(_convertersBuffer, new List<GameEntity>(ships));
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

    void UpdateShipsAndConverters(List<GameEntity> converters, List<GameEntity> ships) {
        EngNotation oreProduction = new EngNotation(0);

        foreach (GameEntity converter in converters) {
            if (!converter.production.IsEnabled) {
                continue;
            }

            oreProduction += converter.effectiveProduction.Original;
        }

        oreProduction *= _staticDatabase.Global.ConverterBooster;

        for (int i = 0; i < ships.Count; ++i) {
            GameEntity ship = ships[i];

            if (!ship.production.IsEnabled) {
                continue;
            }

            ship.ReplaceEffectiveProduction(ship.productionInfo.Production * oreProduction, ship.productionInfo.Production);
        }
    }

    void CollectAllConvertersAndShipsAroundShip(GameEntity entity, List<GameEntity> converters, List<GameEntity> ships) {
        List<GameEntity> found = FindConvertersAround(entity.gridPlacement.Position);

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

        List<GameEntity> foundShips = FindShipsAround(converter.gridPlacement.Position);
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

    public void FindConvertersAround(Point pos, List<GameEntity> list) {
        list.Clear();

        for (int i = 0; i < _contexts.game.GetEntities(GameMatcher.Converter).Length; i++) {
            GameEntity converter = _contexts.game.GetEntities(GameMatcher.Converter)[i];
            if (converter.isPlaced && converter.isActiveConverter) {
                if (converter.gridPlacement.Contains(pos)) {
                    list.Add(converter);
                }
            }
        }
    }

    public List<GameEntity> FindShipsAround(Point pos) {
        var res = new List<GameEntity>();

        for (int i = 0; i < _contexts.game.GetEntities(GameMatcher.Ship).Length; i++) {
            GameEntity ship = _contexts.game.GetEntities(GameMatcher.Ship)[i];
            if (ship.isPlaced) {
                if (ship.gridPlacement.Contains(pos)) {
                    res.Add(ship);
                }
            }
        }

        return res;
    }

    public EngNotation GetShipEffectiveProduction(GameEntity ship, List<GameEntity> buffer) {
        float research = 1;
        if (_contexts.game.hasOfficesResearch) {
            research *= _contexts.game.officesResearch.Part1;
        }

        foreach (var e in _contexts.game.GetEntities(GameMatcher.Building)) {
            if (e.isActivateBuildingResearch && e.hasResearchBooster && e.buildingInfo.State == BuildingState.State4 &&
                _staticDatabase.Global.StationIdProtoCanBuildingResearch.Contains(ship.stationShared.Id) &&
                ship.hasResearchBooster)
            {
                research *= e.researchBooster.Value;
            }
        }

        FindConvertersAround(ship.gridPlacement.Position, buffer);

        EngNotation oreProduction = EngNotation.Zero;
        for (int i = 0; i < buffer.Count; ++i) {
            GameEntity converter = buffer[i];

            if (!converter.hasEffectiveProduction) {
                continue;
            }

            oreProduction += converter.effectiveProduction.Value;
        }

        oreProduction *= _staticDatabase.Global.ConverterBooster;

        int uid = ship.uid.Value;

        EngNotation baseProduction = new EngNotation(0);
        if(uid == (int) UidTable.Ship) {
            baseProduction = ship.productionInfo.Production * research;
        } else {
            baseProduction = _staticDatabase.Global.Ranks[uid].Res  * research;
        }

        EngNotation effective = baseProduction * oreProduction;

        if (ship.hasResearchBooster && ship.statusRanks.IsSuperBoosted) {
            effective *= ship.researchBooster.Value;
        }

        return effective;
    }

    public void RefillBuilding(GameEntity entity, BuildingData data, BuildingProtoComponent proto, MoneyComponent money) {
        entity.ReplaceBuilding(Time.time, new Enum<BuildingState>(BuildingState.State1));

        float lifetimeSeconds = data.StartRefillSeconds > 0
            ? data.StartRefillSeconds
            : _staticDatabase.Global.PeopleLifetimeSeconds;

        switch (proto.Type) {
            case BuildingType.Type4:
            case BuildingType.Type5:
            case BuildingType.Type6:
            case BuildingType.Type8:
                money.Value -= data.RefillPrice;
                break;
        }

        entity.ReplaceBuildingLifetime(0, lifetimeSeconds);
    }

    public bool CanAutoRefill(int stationId, BuildingData data) {
        if (!HasRefillerAtStation(stationId)) {
            return false;
        }

        if (!HasEngineers()) {
            return false;
        }

        return _contexts.game.moneyEntity.money.Value >= data.RefillPrice;
    }

    public bool HasRefillerAtStation(int stationId) {
        GameEntity[] buildings = _contexts.game.GetEntities(GameMatcher.Building);

        for (int i = 0; i < buildings.Length; ++i) {
            GameEntity e = buildings[i];

            if (e.stationShared.Id != stationId) {
                continue;
            }

            if (e.buildingData.Proto.Type != BuildingType.Type8) {
                continue;
            }

            return true;
        }

        return false;
    }

    public bool HasEngineers() {
        GameEntity[] entities = _contexts.game.GetEntities(GameMatcher.Engineer);

        for (int i = 0; i < entities.Length; ++i) {
            GameEntity e = entities[i];

            if (e.production.IsEnabled) {
                return true;
            }
        }

        return false;
    }

    public void CheckBuildingForRefill(GameEntity ship, MoneyComponent money) {
        int stationId = ship.stationShared.Id;

        GameEntity[] buildings = _contexts.game.GetEntities(GameMatcher.Building);

        for (int i = 0; i < buildings.Length; ++i) {
            GameEntity e = buildings[i];

            if (!e.isBuildingLifeCritical) {
                continue;
            }

            if (e.stationShared.Id != stationId) {
                continue;
            }

            if (CanAutoRefill(e.stationShared.Id, e.buildingData.Data)) {
                RefillBuilding(e, e.buildingData.Data, e.buildingData.Proto, money);
                break;
            }

            if (HasRefillerAtStation(e.stationShared.Id)) {
                e.isBuildingLifeCritical = false;
            }
        }
    }

    public void PlaceStationObstacles(TemplateData stationData, StationInfo stationInfo, int id, StationSave stationSave) {
        var stationObstacles = _contexts.game.GetEntitiesWithStationShared(id);

        for (int i = 0; i < stationObstacles.Length; i++) {
            var entity = stationObstacles[i];

            if (entity.isObstacle) {
                entity.isObstacle = stationInfo.IsOpened;
                continue;
            }

            if (entity.isCell) {
                continue;
            }

            _contexts.game.DestroyEntity(entity);
        }

        foreach (ObstacleData obstacle in stationInfo.ObstacleList) {
            if (!stationSave.Obstacles.Exists(o => o.Position == obstacle.Position)) {
                CreateObstacle(
                    obstacle.Position,
                    id,
                    _staticDatabase.Global.HpObstacle,
                    stationInfo.IsOpened
                );
            } else {
                ObstacleSave obstacleSave = stationSave.Obstacles.Find(o => o.Position == obstacle.Position);
                if (obstacleSave.HasSentEngineer) {
                    GameEntity entity = _contexts.game.GetEntity(obstacleSave.SentEntenerId);
                    entity.statusEngineer.IsReturning = true;
                }
            }
        }
    }

    public void PlaceStationCells(TemplateData station, StationInfo stationInfo, int id) {
        var stationCells = _contexts.game.GetEntitiesWithStationShared(id);
        for (int j = 0; j < stationCells.Length; j++) {
            var cell = stationCells[j];

            bool isOpened = false;
            for (int i = 0; i < stationInfo.GetOpenedCells().Count; ++i) {
                PointData cell1 = stationInfo.GetOpenedCells()[i];

                if (cell.hasCell && cell.gridPlacement.Position == cell1.Position) {
                    isOpened = true;
                    break;
                }
            }

            if (!isOpened && cell.hasCell) {
                _contexts.game.DestroyEntity(cell);
            }
        }
    }

    public void SendEngineer(GameEntity obstacle, int ticks) {
        EngineerComponent lastEngineer = null;
        foreach (var engineer in _contexts.game.GetEntities(GameMatcher.Engineer)) {
            if (engineer.production.IsEnabled && engineer.statusEngineer.IsBusy) {
                lastEngineer = engineer.engineer;
            }
        }

        var time = BuildingsService.ConvertTimerToExpiration(_contexts.game, ticks);
        if (lastEngineer != null) {
            time += lastEngineer.Trip + lastEngineer.Destroy;
        }

        obstacle.statusObstacle.IsBeingRemoved = true;
        obstacle.statusObstacle.EngineerEntityId = lastEngineer != null ? lastEngineer.Id : 0;

        obstacle.ReplaceTimer(Time.time, time);
    }

    public void ReturnEngineer(GameEntity obstacle) {
        obstacle.RemoveTimer();
        obstacle.statusObstacle.IsBeingRemoved = false;

        obstacle.statusObstacle.EngineerEntityId = 0;
    }

    public static int ConvertTimerFromExpiration(GameContext game, int expiration) {
        foreach (var engineer in game.GetEntities(GameMatcher.Engineer)) {
            if (engineer.statusEngineer.IsReturning && engineer.production.IsEnabled) {
                expiration += engineer.engineer.Trip + engineer.engineer.Destroy;
            }
        }

        float now = Time.time;

        return (int) (expiration - now);
    }

    public static int ConvertTimerToExpiration(GameContext game, int timeLeft) {
        foreach (var engineer in game.GetEntities(GameMatcher.Engineer)) {
            if (engineer.statusEngineer.IsReturning && engineer.production.IsEnabled) {
                timeLeft += engineer.engineer.Trip + engineer.engineer.Destroy;
            }
        }

        float now = Time.time;

        return (int) (timeLeft + now);
    }
}
