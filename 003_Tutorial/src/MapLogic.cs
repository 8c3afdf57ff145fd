using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Entitas;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Assertions;
using Assets.Sources.Assembly_CSharp;
using UnityEngine.Purchasing;

public partial class MapLogic 
    : IMapLogicInfo,
      IAnySaveGameListener {
    private Contexts _contexts;

    private Services _services;
    
    private StaticDatabase _db;

    private LevelData _map;

    private PlayerSave _save;

    private MapSystems _systems;

    private float _lastTickTime;

    private GameEntity _listener;
    
    private bool makingForcedTick;

    private IGroup<GameEntity> _researches;
    private IGroup<GameEntity> _upgrades;

    public void Init(Contexts contexts, 
                     Services services, 
                     StaticDatabase instanceDb, 
                     LevelData map, 
                     PlayerSave instanceSave) {
        _contexts = contexts;
        _services = services;

        _db = instanceDb;
        _map = map;
        _save = instanceSave;
        
        _researches = _contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Research, GameMatcher.DataQueue));
        _upgrades = _contexts.game.GetGroup(GameMatcher.Upgrade);

        contexts.game.whateverEntity.AddGlobalTime(0.0f);

        _systems = new MapSystems();
        _systems.Initialize(this, _services, _map, _db, _save);
        _systems.InitStage2(this, _services);

        _listener = this.CreateGameListener();
    }
    
    public EconomicContext getEconomicContext() {
        return _contexts.economic;
    }

    public void PlayerBuild(BuildingData building, List<Point> positions) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestBuild(building.buildingId, positions);
	    Assert.IsNotNull(req);
    }

    public void PlayerBuyUpgrade(UpgradeData data) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestBuyUpgrade(data);
        Assert.IsNotNull(req);

        this.addSaveGame();
    }

    public void PlayerBuyResearch(ResearchData data) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestBuyResearch(data);
        Assert.IsNotNull(req);
        
        this.addSaveGame();
    }

    public void PlayerErase(List<Point> positions) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestErase(positions, BuildingEraseType.UserRequest);
        Assert.IsNotNull(req);
    }

    public void PlayerSellEnergy() {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestSellEnergy();
        Assert.IsNotNull(req);
    }

    public void PlayerCheat(CheatType type) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddGameCheat(type);
        Assert.IsNotNull(req);
    }

    public void CheatPurchase(Product product)
    {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerPurchase(product);
        Assert.IsNotNull(req);
    }

    public void CheatCompleteTutorials()
    {
        GameEntity req = _contexts.game.CreateEntity();
        req.isPlayerComplete = true;
        Assert.IsNotNull(req);
    }

    public void PlayerRefill(Point pos) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRefill(pos);
        Assert.IsNotNull(req);
    }

    public void PlayerBuyStation(int stationId) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestStationUnlock(stationId);
        Assert.IsNotNull(req);
    }

    public void PlayerRemoveObstacle(Point position, RemoveObstacleType type) {
        GameEntity req = _contexts.game.CreateEntity();
        req.AddPlayerRequestRemoveObstacle(position, type);
        Assert.IsNotNull(req);
    }

    public void PlayerRemoveAllObstaclesPaid() {
    }

    public void PlayerDoubleIncome(EngNotation money, EngNotation science) {
        var req = _contexts.game.CreateEntity();
        req.AddGameDoubleIncome(money, science);
        Assert.IsNotNull(req);
    }

    public void PlayerApplyOfficesUpgrade() {
        var req = _contexts.game.CreateEntity();
        req.isPlayerOfficeUpgradeRequest = true;
        Assert.IsNotNull(req);
    }

    public void PlayerBuildingsBoostAds(int percent, float seconds) {
        var req = _contexts.game.CreateEntity();
        req.AddGameBuildingsBoost(percent, seconds);
        Assert.IsNotNull(req);
    }

    public void PlayerSubsidy(EngNotation money, EngNotation science) {
        var req = _contexts.game.CreateEntity();
        req.AddGameFreeMoney(money, science);
        Assert.IsNotNull(req);
    }

    public void PlayerSetCurrentSkin(SkinType type) {
        var req = _contexts.game.CreateEntity();
        req.AddGameSetCurrentSkin(type);
        Assert.IsNotNull(req);
    }

    public void SpawnSuperShip() {
        var req = _contexts.game.CreateEntity();
        req.isGameSuperShipSpawnRequest = true;
        Assert.IsNotNull(req);

        this._services.Gameplay.RequestSpawnSuperShip();
    }

    public void DespawnSuperShip() {
        var req = _contexts.game.CreateEntity();
        req.isGameSuperShipDespawnRequest = true;
        Assert.IsNotNull(req);

        this._services.Gameplay.RequestDespawnSuperShip();
    }

    public bool IsAscensionEnabled()
    {
        return true;
    }

    public void PlayerAscension() {
        var req = _contexts.game.CreateEntity();
        req.AddPlayerAscension();

        this.Tick();
        this.addSaveGame();
    }

    #region Static DB access

    public EngNotation GetBuildingCost(BuildingData data) {
        return _db.outlayCalculation.CalcBuildingCost(data);
    }
    
    #endregion

    public void addSaveGame() {
        if (_listener == null) {
            GameEntity l = _contexts.game.CreateEntity();
            Assert.IsNotNull(l);
            l.isGameListener = true;
            _listener = l;
        }
        _listener.isAnySaveGameListener = true;
    }

    public void Tick() {
        if (makingForcedTick) return;
        TickInternal();
    }

    public void ForcedTick() {
        if (makingForcedTick) return;

        makingForcedTick = true;
            TickInternal();
        makingForcedTick = false;
    }

    public bool IsResumingGame() {
        return _contexts.game.whateverEntity.isGameResumeTimeStamp;
    }

    private void TickInternal() {
        _systems.Execute();
        _systems.Cleanup();
    }

    public void Deinit() {
        _systems.TearDown();
    }

    #region IMapLogicInfo

    public bool IsValidPositionForBuilding(Point pos, BuildingData data) {
        return this.IsValidPositionForBuilding(pos, data, BuildingEraseMode.Soft, true);
    }

    private bool IsValidPositionForBuilding(Point pos, 
                                            BuildingData data, 
                                            BuildingEraseMode eraseMode, 
                                            bool shouldAttach) {
        GameEntity cell = this.GetCellForBuildingAtPos(data, pos, eraseMode, shouldAttach);
        return cell != null;
    }

    public bool HasResearch(string researchId) {
   	    var rp = _researches.AsEnumerable().FirstOrDefault((e) => e.ResearchId.Value == researchId);
        return (rp != null && rp.isResearchReady);
    }

    public int GetResearchLevel() {
        return _save.score.GetResearchLevel();
    }

    public BuildingProtoComponent GetBuildingProto(string name) {
        var proto = _db.buildings.FirstOrDefault(b => b.buildingName.Equals(name));
        return proto?.diffuser;
    }

    public UpgradeComponent FindUpgrade(UpgradeData data) {
        var e = _upgrades.AsEnumerable().FirstOrDefault(u => (u.UpgradeHelper.Data == data
                                                            && (u.isUpgradeIntroduced || u.isUpgradeReady)));
        return e?.Upgrade;
    }

    public int GetUpgradeLevel(UpgradeData data) {
        var uc = this.FindUpgrade(data);
        if (uc?.WasIntroduced == null) {
            return 0;
        }
        else {
            return (uc.WasIntroduced == false) ? 1 : 2;
        }
    }

    public bool IsValidPositionForDemolish(Point pos) {
        GameEntity cell = this.GetBuildingAt(pos);
        if (cell == null) return false;

        BuildingComponent building = cell.Building;
        return (building.BuildingData.IsDemolishable
                    && (building.Layer == GameLayer.Building
                        || building.Layer == GameLayer.Foreground));
    }

    public void iterateAvailableResearches(Action<ResearchData, bool> fn) {
        var enumerator = this._db.researchCategories.GetEnumerator();
        var availableResearches = this.GetResearchLevel();
        while (enumerator.MoveNext()) {
            var rdatas = enumerator.Current.GetDatas();
            if (availableResearches >= rdatas.Count) {
                // all researches are made
                continue;
            }
            EngNotation cost = rdatas[availableResearches].cost;

            bool isReady = false;
            var researchResult = this._researches.AsEnumerable().FirstOrDefault(u => (u.ResearchRequest.CategoryQueue == enumerator.Current.queueId
                                                                         && u.DataQueue.Value == availableResearches
                                                                         && u.isResearchReady));
            if (researchResult != null) {
                isReady = researchResult.isResearchReady;
            }

            if (cost.isGreaterThan(new EngNotation("0"))) {
                // skip zero cost researches
                fn(rdatas[availableResearches], isReady);
                // only the first research will be sent
                break;
            }
        }
    }

    public bool IsResearchUnlocked(int dataQueue) {
        var enumerator = this._db.researchCategories.GetEnumerator();
        while (enumerator.MoveNext()) {
            var rdatas = enumerator.Current.GetDatas();
            if (dataQueue > rdatas.Count) {
                // can't place more researches with queue out of list
                continue;
            }

            if (rdatas[dataQueue - 1] == null) {
                return false;
            }

            return HasResearch(rdatas[dataQueue - 1].researchId);
        }

        return false;
    }

    public GameEntity GetObstacle(Point position, bool onlyActive = false) {
        var obstacles = _contexts.game.GetGroup(GameMatcher.Obstacle);
        foreach (GameEntity e in obstacles) {
            if (e.ObstacleHelper.ContainsPoint(position)
                && (!onlyActive || e.ObstacleHelper.IsActive)) {
                return e;
            }
        }
        return null;
    }

    public int DemolisherCount() {
        var demolishers = this._contexts.player.PlayerDemolisher;
        return demolishers.DemolishersToSpawn;
    }

    public EngNotation GetPlayerMoney() {
        return this._save.score.Money.Value;
    }

    public EngNotation GetPlayerMaxMoney() {
        return this._save.score.MaxMoney.Value;
    }

    public EngNotation GetPlayerScience() {
        return this._save.score.Science.Value;
    }

    public EngNotation GetPlayerEnergy() {
        return this._save.score.Energy.Value;
    }

    public EnergyStatsComponent GetPlayerEnergyStats() {
        return this._contexts.player.PlayerEnergyStats;
    }

    public ScienceStatsComponent GetPlayerScienceStats() {
        return this._contexts.player.PlayerScienceStats;
    }

    public void OnAnySaveGame(GameEntity entity, PlayerSave save) {
        this.addSaveGame();
    }

    public EconomicEntity GetMoneyMultiplierEntity() {
        EconomicEntity entity = _contexts.player.PlayerEconomic;
        return entity;
    }

    public float GetMoneyMultiplier() {
        EconomicEntity productionSystem = this.GetMoneyMultiplierEntity();
        EconomicResourceComponent productionSlot = productionSystem.GetSlot(0, Resource.Production);
        return productionSlot.Multiplier;
    }

    public EconomicEntity GetBuildingsBoostEntity() {
        EconomicEntity entity = _contexts.player.PlayerEconomic;
        return entity;
    }

    public GameEntity GetBuildingAt(Point pos) {
        var cells = _contexts.game.GetGroup(GameMatcher.HardCell);
        foreach (GameEntity e in cells) {
            if (e.HardCellHelper.IsOccupiedAt(pos)) {
                return e;
            }
        }
        return null;
    }

    public bool CanBuildNewShipAtPosition(Point pos) {
        GameEntity entity = this.FindNearestCellForBuilding(_db.buildingMatrix.newShip(_contexts),
                                                            pos, 
                                                            BuildingEraseMode.Soft,
                                                            false);
        return (entity != null);
    }

    public bool PlayerHasRefillerAt(int stationId) {
        var p = this._contexts.game.whateverEntity.GameStationRefillers.Positions;
        return p.ContainsKey(stationId);
    }

    public bool HasEnoughResources(EngNotation dataCost, Currency dataCurrency) {
        EngNotation currentAmount = new EngNotation("0");

        if (dataCurrency == Currency.Money) {
            currentAmount = GetPlayerMoney();
        } else if (dataCurrency == Currency.Science) {
            currentAmount = GetPlayerScience();
        }

        return (currentAmount >= dataCost);
    }

    #region Listeners

    public EconomicEntity CreateEconomicListener() {
        EconomicEntity l = null;
        l = _contexts.economic.CreateEntity();
        l.AddListener(this);
        return l;
    }

    public GameEntity CreateGameListener() {
        GameEntity l = null;
        l = _contexts.game.CreateEntity();
        l.AddListener(this);
        return l;
    }

    #endregion

    public void FindConvertersAround(Point pos, List<GameEntity> list) {
        _services.GameQueries.FindShipsAround(pos, list);
    }

    public int GetShipsAroundCount(Point pos) {
        List<GameEntity> list = new List<GameEntity>();
        _services.GameQueries.FindShipsAround(pos, list);
        return list.Count;
    }

    public int GetStationIdAtPosition(Point pos) {
        StationObjectComponent s = this.GetStationAtPosition(pos);
        return (s != null) ? s.Station.Id : 0;
    }

    public bool IsStationBought(int stationId) {
        return _contexts.game.whateverEntity.GameBoughtStations.Stations.ContainsKey(stationId);
    }

    public MoneyStatsComponent GetPlayerMoneyStats() {
        MoneyStatsComponent stats = _contexts.player.PlayerMoneyStats;
        return stats;
    }

    public int GetFreeEngineers() {
        int result = 0;
        result = this.GetMaxEngineers() - this.GetBuildingsCountWithFeature(BuildingData.Feature.SendEngineerOnDestroy);
        return result;
    }

    public int GetMaxEngineers() {
        PlayerEngineersComponent engineers = this._contexts.player.PlayerEngineers;
        var e = engineers.Engineers + engineers.ScienceBonus;
        return e;
    }

    public bool HasEngineers() {
        int free = this.GetFreeEngineers();
        return (free > 0);
    }

    public bool IsSkinBought(SkinType skinType) {
        var skins = this._contexts.player.PlayerSkins;
        return (skins.Skins.ContainsKey(skinType) && skins.Skins[skinType]);
    }

    public SkinType GetCurrentSkin() {
        SkinType result = _services.PlayerSkin.CurrentSkin;
        return result;
    }

    public int PremiumLevel() {
        int result = 0;
        var pp = this._contexts.player.PlayerPremium;

        result += (VIPHelper.TimeHasNotPassed(this._contexts.game, pp.ScienceBuffTimeStamp) ? 1 : 0);
        result += (VIPHelper.TimeHasNotPassed(this._contexts.game, pp.CapacityBuffTimeStamp) ? 1 : 0);
        result += (VIPHelper.TimeHasNotPassed(this._contexts.game, pp.IncomeBuffTimeStamp) ? 1 : 0);
        result += (VIPHelper.TimeHasNotPassed(this._contexts.game, pp.EngineersBuffTimeStamp) ? 1 : 0);

        return result;
    }

    public bool IsPremiumActive() {
        return (this.PremiumLevel() > 0);
    }

    #endregion

    private GameEntity FindNearestCellForBuilding(BuildingData data, 
                                                  Point pos, 
                                                  BuildingEraseMode eraseMode,
                                                  bool shouldAttach) {
        {
            GameEntity cell = this.GetCellForBuildingAtPos(data, pos, eraseMode, shouldAttach);
            if (cell != null) {
                return cell;
            }
        }

        for (int i = 1; i < 9; i++) {
            GameEntity cell = this.FindCellForBuildingInRadius(data, pos, i, eraseMode, shouldAttach);
            if (cell != null) {
                return cell;
            }
        }
        
        return null;
    }

    private GameEntity FindCellForBuildingInRadius(BuildingData data, 
                                                   Point pos, 
                                                   int r,
                                                   BuildingEraseMode eraseMode,
                                                   bool shouldAttach) {
        // start from top left corner
        Point curPos = new Point(pos.x - r, pos.y - r);
        // find horizontal border
        GameEntity result = null;
        for (int i = 0; i < 3; i++) {
            result = this.GetCellForBuildingAtPos(data, curPos, eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            result = this.GetCellForBuildingAtPos(data, curPos.Translate(2 * r, 2 * r), eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            curPos = curPos.Translate(1,0);
        }
        curPos = curPos.Translate(-2,1);

        // find vertical border
        for (int i = 0; i < 1; i++) {
            result = this.GetCellForBuildingAtPos(data, curPos, eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            result = this.GetCellForBuildingAtPos(data, curPos.Translate(2 * r, 2 * r), eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            curPos = curPos.Translate(0,1);
        }
        
        return null;
    }

    private GameEntity GetCellForBuildingAtPos(BuildingData data, 
                                               Point pos, 
                                               BuildingEraseMode eraseMode,
                                               bool shouldAttach) {
        if (shouldAttach && !this._services.MapAdjacents.canBuildFrom(pos, data.boundingRect.size)) {
            // object should attach to existing structures but there are no structures nearby
            return null;
        }
        
        // can't just build big building over other big building if that building
        // can be demolished
        if (!CanBuildAtPosition(pos, eraseMode)) {
            return null;
        }

        GameEntity result = null;
        result = _contexts.game.GetGroup(GameMatcher.HardCell).AsEnumerable().FirstOrDefault(c => c.HardCellHelper.AbleToBuild(
                                                                                    pos, 
                                                                                    data.boundingRect.size, 
                                                                                    data.isSkyborne,
                                                                                    BuildingHelper.GetLayerByData(data)));
        return result;
    }

    public float GetLifetime(GameEntity entity) {
        return this._services.MapLogicTiming.GetLifetime(entity);
    }

    public float ExpirationTimeToSeconds(int expirations) {
        return _services.MapLogicTiming.ExpirationTimeToSeconds(expirations);
    }

    public bool FindPlaceForBuilding(Point cameraPos, 
                                     string building, 
                                     ref Point place, 
                                     bool shouldAttach) {
        BuildingData data = _db.GetBuildingDataByName(building);
        GameEntity cell = this.FindNearestCellForBuilding(data, 
                                                          cameraPos,
                                                          BuildingEraseMode.Soft,
                                                          shouldAttach);
        if (cell == null) {
            return false;
        }

        place = cell.HardCellHelper.Position;
        return true;
    }

    [CanBeNull]
    public List<Point> FindPlacesToEraseForBuilding(Point cameraPos, 
                                                    string building, 
                                                    bool shouldAttach) {
        BuildingData data = null;
        if (building != null) {
            data = _db.GetBuildingDataByName(building);
        }

        GameEntity cell = null;
        cell = this.FindNearestCellForBuilding(data, 
                                               cameraPos, 
                                               BuildingEraseMode.Hard,
                                               shouldAttach);

        List<Point> candidates = new List<Point>();
        if (cell == null) {
            return candidates;
        }

        candidates.Add(cell.HardCellHelper.Position);
        if (data != null) {
            // we know the size, so if there are more building than one we can try to look for them
            List<GameEntity> entities = new List<GameEntity>();

            for (int r = 1; r < 5; r++) {
                var retVal = _services.GameQueries.FindBuildingInRadiusCells(cell.HardCellHelper.Position, r, entities);
                if (retVal.isEmpty()) {
                    break;
                }

                foreach(GameEntity e in entities) {
                    candidates.Add(e.HardCellHelper.Position);
                }

                if (candidates.Count >= data.boundingRect.size.area) {
                    // all cells is match - stop searching
                    break;
                }
            }
        }

        return candidates;
    }

    public bool FindObstacle(Point camPos, ref Point place) {
        GameEntity cell = this.FindCellWithObstacle(camPos, 0);
        if (cell == null) {
            // look for cells in nearby places
            for (int i = 1; i < 9; i++) {
                cell = this.FindCellWithObstacle(camPos, i);
                if (cell != null) {
                    break;
                }
            }

            if (cell == null) {
                // no obstacles found
                return false;
            }
        }

        place = cell.ObstacleHelper.Position;
        return true;
    }

    private GameEntity FindCellWithObstacle(Point camPos, int r) {
        // start from top left corner
        Point curPos = new Point(camPos.x - r, camPos.y - r);
        // find horizontal border
        for (int i = 0; i < 3; i++) {
            var cell = this.GetObstacle(curPos);
            if (cell != null) {
                return cell;
            }
            cell = this.GetObstacle(curPos.Translate(2 * r, 2 * r));
            if (cell != null) {
                return cell;
            }
            curPos = curPos.Translate(1,0);
        }
        curPos = curPos.Translate(-2,1);

        // find vertical border
        for (int i = 0; i < 1; i++) {
            var cell = this.GetObstacle(curPos);
            if (cell != null) {
                return cell;
            }
            cell = this.GetObstacle(curPos.Translate(2 * r, 2 * r));
            if (cell != null) {
                return cell;
            }
            curPos = curPos.Translate(0,1);
        }
        
        return null;
    }

    public bool FindShipToRefill(Point pos, ref Point place) {
        GameEntity ship = null;
        for (int r = 0; r < 2; r++) {
            ship = this.FindShipToRefillInRadius(pos, r);
            if (ship != null) {
                break;
            }
        }

        if (ship == null) return false;

        place = ship.LogicConverterShip.Position;
        return true;
    }

    private GameEntity FindShipToRefillInRadius(Point pos, int r) {
        // start from top left corner
        Point curPos = new Point(pos.x - r, pos.y - r);
        // find horizontal border
        for (int i = 0; i < 3; i++) {
            var ship = this.GetShipToRefillAtPos(curPos);
            if (ship != null) {
                return ship;
            }
            ship = this.GetShipToRefillAtPos(curPos.Translate(2 * r, 2 * r));
            if (ship != null) {
                return ship;
            }
            curPos = curPos.Translate(1,0);
        }
        curPos = curPos.Translate(-2,1);

        // find vertical border
        for (int i = 0; i < 1; i++) {
            var ship = this.GetShipToRefillAtPos(curPos);
            if (ship != null) {
                return ship;
            }
            ship = this.GetShipToRefillAtPos(curPos.Translate(2 * r, 2 * r));
            if (ship != null) {
                return ship;
            }
            curPos = curPos.Translate(0,1);
        }

        return null;
    }

    private GameEntity GetShipToRefillAtPos(Point point) {
        var shipEntity = _contexts.game.GetGroup(GameMatcher.LogicConverterShip).AsEnumerable()
            .FirstOrDefault(s => s.LogicConverterShip.IsInsidePoint(point));
        if (shipEntity != null && _services.MapLogicTiming.GetLifetime(shipEntity) > 1.0f) {
            return shipEntity;
        }

        return null;
    }

    public EngNotation GetShipEffectiveProduction(GameEntity ship, List<GameEntity> buffer) {
        var result = _services.MapLogicTiming.GetShipEffectiveProduction(ship, buffer);
        return result;
    }

    public bool IsRefillerOpened()
    {
        return _contexts.game.whateverEntity.isGameRefillOpened;
    }

    public EngNotation getMoneyOfferReward(float seconds) {
        SpecialOfferMoneyOption option = _db.specialOffersConfig.moneyOnTheRain;
        return option.GetAmount(seconds);
    }

    public EngNotation getScienceOfferReward(float seconds) {
        SpecialOfferScienceOption option = _db.specialOffersConfig.pureIdea;
        return option.GetAmount(seconds);
    }

    private enum BuildingEraseMode {
        None, Soft, Hard
    }
}
