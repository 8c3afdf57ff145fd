/*
 * Connects the player's interface to an Entitas simulation. Player actions never change game state
 * here: each one creates an input entity carrying one request component, and that entity is the
 * only effect of the call. The systems built in Init act on those requests when Tick or ForcedTick
 * runs Execute and then Cleanup. Query methods read the game and economic contexts directly.
 * Placement, obstacle and refill searches scan square rings of growing radius around a point. A
 * game entity registered as a save listener points back at this object, and addSaveGame keeps that
 * registration in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Entitas;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Purchasing;

public partial class MapLogic 
    : IMapLogicInfo,
      IAnySaveGameListener {
    /// <summary>
    /// Holds the game, input and economic contexts; set in Init, so every other member needs Init
    /// to have run first.
    /// </summary>
    private Contexts _contexts;

    /// <summary>
    /// Passed to the systems and used for entity helpers and economic formulas such as income and
    /// subsidy.
    /// </summary>
    private Services _services;
    
    /// <summary>
    /// Static data: its research list order drives the research queue, and its building table
    /// resolves names to sizes.
    /// </summary>
    private StaticDatabase _db;

    private LevelData _map;

    private PlayerSave _save;

    /// <summary>
    /// Created and initialized in Init, executed on each tick, and torn down in Deinit.
    /// </summary>
    private MapSystems _systems;

    private float _lastTickTime;

    /// <summary>
    /// Game entity whose AnySaveGameListener component refers back to this object; created in Init
    /// and rebuilt by addSaveGame if it is null.
    /// </summary>
    private GameEntity _listener;
    
    /// <summary>
    /// True only while ForcedTick runs the systems; Tick and ForcedTick both return at once while
    /// it is set, so the systems never run nested inside a forced tick.
    /// </summary>
    private bool makingForcedTick;

    /// <summary>
    /// Entitas groups stay current as entities gain or lose components, so fetching them once here
    /// is enough; GetResearchLevel treats the research group's size as the level.
    /// </summary>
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
        // The services share the same save object that the systems receive below.
        services.save = instanceSave;
        
        _researches = _contexts.game.GetGroup(GameMatcher.Research);
        _upgrades = _contexts.game.GetGroup(GameMatcher.Upgrade);

        // Replaces a zero or negative tick rate with the default, so later seconds-to-ticks
        // conversions get a positive rate.
        if (Settings.TICKS_PER_SECOND <= 0) Settings.TICKS_PER_SECOND = Settings.TICKS_PER_SECOND_DEFAULT;

        _systems = new MapSystems(contexts, services, instanceDb, instanceSave);
        // Initialize runs once here, before any Execute from Tick.
        _systems.Initialize();

        // Built last, after the contexts are stored, because CreateGameListener uses them.
        _listener = this.CreateGameListener();
    }
    
    public EconomicContext getEconomicContext() {
        return _contexts.economic;
    }

    /// <summary>Asks to build on free cells that the player can pay for, with an unlocked building; else says why not.</summary>
    public void PlayerBuild(BuildingData building, List<Point> positions) {
        var proto = GetBuildingProto(building.name);
        // Total cost is the unit cost times the number of cells: a cost of 50 for 3 positions
        // needs 150. The cost is always checked against money, whatever the building.
        var cost = GetBuildingCost(building) * positions.Count;
        if (proto == null || !proto.isUnlocked) {
            Debug.Log($"{building.name} is locked");
            return;
        }
        // An empty list is rejected, and Distinct catches repeats: [(1,1),(1,1)] has 1 distinct
        // point against a count of 2. Each cell must pass the Soft check, meaning a free cell on a
        // bought station.
        if (positions.Count == 0 || positions.Distinct().Count() < positions.Count || !positions.All(p => IsValidPositionForBuilding(p, building))) {
            Debug.Log($"{building.name} can't be built there");
            return;
        }
        if (!HasEnoughResources(cost, Currency.Money)) {
            Debug.Log($"Not enough money for {positions.Count} {building.name}: {cost} needed");
            return;
        }
        // Nothing is spent or placed here; the request entity is the only result.
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputBuild(building.name, positions);
	    Assert.IsNotNull(req);
    }

    public void PlayerBuyUpgrade(UpgradeData data) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputBuyUpgrade(data);
        Assert.IsNotNull(req);

        // Funds are not checked before queuing; addSaveGame only makes sure the save listener
        // exists and is registered.
        this.addSaveGame();
    }

    public void PlayerBuyResearch(ResearchData data) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputBuyResearch(data);
        Assert.IsNotNull(req);
        
        this.addSaveGame();
    }

    public void PlayerErase(List<Point> positions) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputErase(positions);
        Assert.IsNotNull(req);
    }

    public void PlayerSellEnergy() {
        InputEntity req = _contexts.input.CreateEntity();
        // A flag component with no data marks the sell request.
        req.isInputSell = true;
        Assert.IsNotNull(req);
    }

    public void PlayerCheat(CheatType type) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputCheat(type);
        Assert.IsNotNull(req);
    }

    public void CheatPurchase(Product product)
    {
        InputEntity req = _contexts.input.CreateEntity();
        // Adds the store Product as a Purchase request, without going through the store.
        req.AddPurchase(product);
        Assert.IsNotNull(req);
    }

    public void CheatCompleteTutorials()
    {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputCheat(CheatType.CompleteTutorials);
        Assert.IsNotNull(req);
    }

    public void PlayerRefill(Point pos) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputRefill(pos);
        Assert.IsNotNull(req);
    }

    public void PlayerBuyStation(int stationId) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputBuyStation(stationId, false);
        Assert.IsNotNull(req);
    }

    public void PlayerRemoveObstacle(Point position, RemoveObstacleType type) {
        InputEntity req = _contexts.input.CreateEntity();
        req.AddInputRemoveObstacle(position, type);
        Assert.IsNotNull(req);
    }

    /// <summary>Takes down at once every obstacle that stands on the player's stations.</summary>
    public void PlayerRemoveAllObstaclesPaid() {
        // Only active obstacles get a RemoveAll request, one each. The loop walks the entities
        // returned here and creates only input entities, so no obstacle changes during the loop.
        foreach (GameEntity obstacle in _contexts.game.GetEntities(GameMatcher.Obstacle)) {
            if (obstacle.obstacle.isActive) {
                this.PlayerRemoveObstacle(obstacle.position.value, RemoveObstacleType.RemoveAll);
            }
        }
    }

    public void PlayerDoubleIncome(EngNotation money, EngNotation science) {
        var req = _contexts.input.CreateEntity();
        req.AddInputDoubleIncome(money, science);
        Assert.IsNotNull(req);
    }

    public void PlayerApplyOfficesUpgrade() {
        var req = _contexts.input.CreateEntity();
        // The percent becomes a factor: a setting of 25 gives 1.25. The cooldown goes from seconds
        // to ticks and then to an expiration value through EntityService.
        req.AddInputApplyOfficesProductionMultiplier(1f + Settings.OFFICES_UPGRADE_PERCENT / 100f, EntityService.ConvertTimerToExpiration(_contexts.game, Settings.SecondsToTicks(Settings.OFFICES_UPGRADE_COOLDOWN_SECONDS)));
        Assert.IsNotNull(req);
    }

    public void PlayerBuildingsBoostAds(int percent, float seconds) {
        var req = _contexts.input.CreateEntity();
        // percent / 100f is float division, so 30 gives 1.3 rather than 1; the duration is
        // converted the same way as the offices upgrade.
        req.AddInputBuildingsBoost(1f + percent / 100f, EntityService.ConvertTimerToExpiration(_contexts.game, Settings.SecondsToTicks(seconds)), true);
        Assert.IsNotNull(req);
    }

    public void PlayerSubsidy(EngNotation money, EngNotation science) {
        var req = _contexts.input.CreateEntity();
        req.AddInputSubsidy(money, science);
        Assert.IsNotNull(req);
    }

    public void PlayerSetCurrentSkin(SkinType type) {
        var req = _contexts.input.CreateEntity();
        req.AddInputSetSkin(type);
        Assert.IsNotNull(req);
    }

    public void SpawnSuperShip() {
        var req = _contexts.input.CreateEntity();
        req.AddInputLaunchSuperShip(1);
        Assert.IsNotNull(req);
    }

    /// <summary>The player taps the flying super ship.</summary>
    public void ClickSuperShip() {
        var req = _contexts.input.CreateEntity();
        // Shares its component with DespawnSuperShip; the value 1 marks a click and 0 a despawn.
        req.AddInputClickSuperShip(1);
    }

    public void DespawnSuperShip() {
        var req = _contexts.input.CreateEntity();
        req.AddInputClickSuperShip(0);
        Assert.IsNotNull(req);
    }

    public bool IsAscensionEnabled()
    {
        return true;
    }

    public void PlayerAscension() {
        var req = _contexts.input.CreateEntity();
        // The next ascension level is one above the current one, or 1 if none exists yet: level 3
        // gives 4.
        req.AddInputAscension(_contexts.game.hasAscension ? _contexts.game.ascension.value + 1 : 1);

        // Runs the systems at once instead of waiting for the next regular tick; Tick does nothing
        // if a forced tick is in progress.
        this.Tick();
        this.addSaveGame();
    }

    #region Static DB access

    public EngNotation GetBuildingCost(BuildingData data) {
        // Returns the raw database cost; nothing else is applied to it here.
        return data.cost;
    }
    
    #endregion

    public void addSaveGame() {
        // Rebuilds a bare entity if the listener is gone, then adds the component only if it is
        // missing, so repeated calls add nothing twice.
        if (_listener == null) {
            GameEntity listener = _contexts.game.CreateEntity();
            Assert.IsNotNull(listener);
            _listener = listener;
        }
        if (!_listener.hasAnySaveGameListener) _listener.AddAnySaveGameListener(this);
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
        // The economic context having FastCalculate is what counts as resuming a game.
        return _contexts.economic.hasFastCalculate;
    }

    private void TickInternal() {
        // Cleanup runs after Execute within the same tick.
        _systems.Execute();
        _systems.Cleanup();
    }

    public void Deinit() {
        _systems.TearDown();
    }

    #region IMapLogicInfo

    public bool IsValidPositionForBuilding(Point pos, BuildingData data) {
        // The public check always uses Soft mode, which needs empty cells, and passes shouldAttach
        // as true.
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
   	    // A linear scan over the research group, matching on id.
   	    var research = _researches.AsEnumerable().FirstOrDefault((e) => e.research.id == researchId);
        return research != null;
    }

    public int GetResearchLevel() {
        return _researches.count;
    }

    public BuildingProtoComponent GetBuildingProto(string name) {
        var proto = _contexts.game.GetEntitiesWithBuildingProto(name).FirstOrDefault();
        return proto?.buildingProto;
    }

    public UpgradeComponent FindUpgrade(UpgradeData data) {
        // Returns null when no upgrade entity has this id; GetUpgradeLevel turns that into level
        // 0.
        var e = _upgrades.AsEnumerable().FirstOrDefault(u => u.upgrade.id == data.Id);
        return e?.upgrade;
    }

    public int GetUpgradeLevel(UpgradeData data) {
        var upgrade = this.FindUpgrade(data);
        return upgrade?.level ?? 0;
    }

    public bool IsValidPositionForDemolish(Point pos) {
        // Demolition is allowed wherever any entity at the point has a Building component.
        return this.GetBuildingAt(pos) != null;
    }

    /// <summary>Hands fn the first research not bought yet, in queue order, and whether the player can pay for it.</summary>
    public void iterateAvailableResearches(Action<ResearchData, bool> fn) {
        // Walks researches in database order and skips bought ones. At most one call to fn is
        // made, and none if every research is bought.
        foreach (ResearchData data in this._db.researches.GetResearches()) {
            if (HasResearch(data.Id)) {
                continue;
            }

            fn(data, HasEnoughResources(data.cost, data.currency));
            // only the first research will be sent
            break;
        }
    }

    /// <summary>A research queue is open once every research before it is bought.</summary>
    public bool IsResearchUnlocked(int dataQueue) {
        // Only queues strictly below dataQueue must be complete. The lowest queue has no earlier
        // entries, so All over an empty set returns true.
        return this._db.researches.GetResearches().Where(r => r.queue < dataQueue).All(r => HasResearch(r.Id));
    }

    public GameEntity GetObstacle(Point position, bool onlyActive = false) {
        var obstacles = _contexts.game.GetGroup(GameMatcher.Obstacle);
        foreach (GameEntity e in obstacles) {
            // Returns the first match in group order; with onlyActive false, inactive obstacles
            // count too.
            if (e.position.value == position
                && (!onlyActive || e.obstacle.isActive)) {
                return e;
            }
        }
        return null;
    }

    public int DemolisherCount() {
        return this.GetFreeEngineers();
    }

    public EngNotation GetPlayerMoney() {
        return this._contexts.economic.money.value;
    }

    public EngNotation GetPlayerMaxMoney() {
        return this._contexts.economic.money.maxValue;
    }

    public EngNotation GetPlayerScience() {
        return this._contexts.economic.science.value;
    }

    public EngNotation GetPlayerEnergy() {
        return this._contexts.economic.energy.value;
    }

    public EnergyStatsComponent GetPlayerEnergyStats() {
        return this._contexts.economic.energyStats;
    }

    public ScienceStatsComponent GetPlayerScienceStats() {
        return this._contexts.economic.scienceStats;
    }

    public void OnAnySaveGame(GameEntity entity, PlayerSave save) {
        this.addSaveGame();
    }

    public EconomicEntity GetMoneyMultiplierEntity() {
        return _contexts.economic.officesProductionMultiplierEntity;
    }

    public float GetMoneyMultiplier() {
        EconomicEntity multiplierEntity = this.GetMoneyMultiplierEntity();
        // With no multiplier entity the factor is 1, so production is unchanged.
        return multiplierEntity != null ? multiplierEntity.officesProductionMultiplier.multiplier : 1f;
    }

    public EconomicEntity GetBuildingsBoostEntity() {
        return _contexts.economic.buildingsBoostEntity;
    }

    public GameEntity GetBuildingAt(Point pos) {
        return _contexts.game.GetEntitiesWithPosition(pos).FirstOrDefault(e => e.hasBuilding);
    }

    public bool CanBuildNewShipAtPosition(Point pos) {
        // Uses the size of the first Ship-type building, or a 1x1 footprint if there is none. It
        // searches radii 0 to 8 without attaching.
        GameEntity entity = this.FindNearestCellForBuilding(_db.buildings._buildings.FirstOrDefault(b => b.type == BuildingType.Ship),
                                                            pos, 
                                                            BuildingEraseMode.Soft,
                                                            false);
        return (entity != null);
    }

    public bool PlayerHasRefillerAt(int stationId) {
        return this._services.entity.HasRefillerAtStation(stationId);
    }

    public bool HasEnoughResources(EngNotation dataCost, Currency dataCurrency) {
        // Starts at zero, so for any currency other than money or research the check passes only
        // when the cost is zero or less.
        EngNotation currentAmount = new EngNotation("0");

        if (dataCurrency == Currency.Money) {
            currentAmount = GetPlayerMoney();
        } else if (dataCurrency == Currency.Research) {
            currentAmount = GetPlayerScience();
        }

        return (currentAmount >= dataCost);
    }

    #region Listeners

    public EconomicEntity CreateEconomicListener() {
        // A bare economic entity; the caller adds whatever listener components it needs.
        return _contexts.economic.CreateEntity();
    }

    public GameEntity CreateGameListener() {
        GameEntity listener = _contexts.game.CreateEntity();
        listener.AddAnySaveGameListener(this);
        return listener;
    }

    #endregion

    public void FindConvertersAround(Point pos, List<GameEntity> list) {
        _services.entity.FindConvertersAround(pos, list);
    }

    public int GetShipsAroundCount(Point pos) {
        return _services.entity.FindShipsAround(pos).Count;
    }

    public int GetStationIdAtPosition(Point pos) {
        // Takes the first entity of any kind at the point; an empty point gives station id 0.
        GameEntity s = _contexts.game.GetEntitiesWithPosition(pos).FirstOrDefault();
        return (s != null) ? s.position.stationId : 0;
    }

    public bool IsStationBought(int stationId) {
        // A station counts as bought if any of its entities is marked paid.
        return _contexts.game.GetEntitiesWithStation(stationId).Any(s => s.station.isPaid);
    }

    public MoneyStatsComponent GetPlayerMoneyStats() {
        return _contexts.economic.moneyStats;
    }

    public int GetFreeEngineers() {
        // Without an Engineers component there are 0 engineers; HasEngineers and DemolisherCount
        // build on this value.
        return _contexts.game.hasEngineers ? _contexts.game.engineers.free : 0;
    }

    public int GetMaxEngineers() {
        return _contexts.game.hasEngineers ? _contexts.game.engineers.maxFree : 0;
    }

    public bool HasEngineers() {
        int free = this.GetFreeEngineers();
        return (free > 0);
    }

    public bool IsSkinBought(SkinType skinType) {
        var skins = this._contexts.economic.playerInventory.boughtSkins;
        return skins.Contains(skinType);
    }

    public SkinType GetCurrentSkin() {
        return _contexts.economic.currentSkin.value;
    }

    public int PremiumLevel() {
        // Premium level is 0 without the component, and IsPremiumActive needs a level above 0.
        return this._contexts.economic.hasPremiumAccount ? this._contexts.economic.premiumAccount.level : 0;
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
            // Radius 0, the point itself, is tried first.
            GameEntity cell = this.GetCellForBuildingAtPos(data, pos, eraseMode, shouldAttach);
            if (cell != null) {
                return cell;
            }
        }

        // Rings 1 to 8 follow, nearest first, so the search covers at most a 17x17 square around
        // the point.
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
        // Each pass checks the top-row cell and the bottom-row cell 2r below it, then moves right.
        // For r=1 around (5,5) this visits (4,4), (4,6), (5,4), (5,6), (6,4) and (6,6).
        for (int i = 0; i < 2 * r + 1; i++) {
            result = this.GetCellForBuildingAtPos(data, curPos, eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            result = this.GetCellForBuildingAtPos(data, curPos.Translate(0, 2 * r), eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            curPos = curPos.Translate(1,0);
        }
        // After the rows, curPos is one past the right edge, at (7,4) in the example; moving back
        // 2r+1 and down one gives (4,5), the first side cell below the corner.
        curPos = curPos.Translate(-2 * r - 1, 1);

        // find vertical border
        for (int i = 0; i < 2 * r - 1; i++) {
            // The sides hold 2r-1 cells each, so corners are not checked twice. For r=1 that is
            // (4,5) and (6,5), for 8 ring cells in all.
            result = this.GetCellForBuildingAtPos(data, curPos, eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            result = this.GetCellForBuildingAtPos(data, curPos.Translate(2 * r, 0), eraseMode, shouldAttach);
            if (result != null) {
                return result;
            }
            curPos = curPos.Translate(0,1);
        }
        
        return null;
    }

    /// <summary>
    /// The cell at pos when every cell of the building's footprint there is a free cell of a bought station: no
    /// building on it (for Hard, a building on it) and no active obstacle.
    /// </summary>
    private GameEntity GetCellForBuildingAtPos(BuildingData data, 
                                               Point pos, 
                                               BuildingEraseMode eraseMode,
                                               bool shouldAttach) {
        // With no building data the footprint is 1x1. The footprint extends in +x and +y from pos.
        Point size = data != null ? data.size : new Point(1, 1);
        GameEntity result = null;
        for (int x = 0; x < size.x; x++) {
            for (int y = 0; y < size.y; y++) {
                var at = _contexts.game.GetEntitiesWithPosition(pos.Translate(x, y));
                // A footprint cell counts only if it is a Cell entity on a bought station.
                GameEntity cell = at.FirstOrDefault(e => e.isCell && IsStationBought(e.position.stationId));
                bool built = at.Any(e => e.hasBuilding);
                // Hard needs a building on every footprint cell, and any other mode, None
                // included, needs none. Any active obstacle rejects the spot.
                if (cell == null || at.Any(e => e.hasObstacle && e.obstacle.isActive)
                    || (eraseMode == BuildingEraseMode.Hard ? !built : built)) {
                    return null;
                }
                // Keeps the first cell found, which is the one at pos itself.
                result ??= cell;
            }
        }
        return result;
    }

    public float GetLifetime(GameEntity entity) {
        // Converts the timer's expiration back to remaining ticks and then to seconds; an entity
        // without a timer gives 0.
        return entity.hasTimer ? Settings.TicksToSeconds(EntityService.ConvertTimerFromExpiration(_contexts.game, entity.timer.expiresAt)) : 0f;
    }

    public float ExpirationTimeToSeconds(int expirations) {
        return Settings.TicksToSeconds(EntityService.ConvertTimerFromExpiration(_contexts.game, expirations));
    }

    public bool FindPlaceForBuilding(Point cameraPos, 
                                     string building, 
                                     ref Point place, 
                                     bool shouldAttach) {
        BuildingData data = _db.buildings.FindById(building);
        GameEntity cell = this.FindNearestCellForBuilding(data, 
                                                          cameraPos,
                                                          BuildingEraseMode.Soft,
                                                          shouldAttach);
        if (cell == null) {
            return false;
        }

        // place is written only on success and is left unchanged when false is returned.
        place = cell.position.value;
        return true;
    }

    [CanBeNull]
    public List<Point> FindPlacesToEraseForBuilding(Point cameraPos, 
                                                    string building, 
                                                    bool shouldAttach) {
        BuildingData data = null;
        // With no building name, data stays null, so the search uses a 1x1 footprint and skips the
        // extra search for neighbours.
        if (building != null) {
            data = _db.buildings.FindById(building);
        }

        GameEntity cell = null;
        // Hard mode looks for the nearest cell that already holds a building.
        cell = this.FindNearestCellForBuilding(data, 
                                               cameraPos, 
                                               BuildingEraseMode.Hard,
                                               shouldAttach);

        List<Point> candidates = new List<Point>();
        if (cell == null) {
            // An empty list, not null, is returned when nothing is found.
            return candidates;
        }

        candidates.Add(cell.position.value);
        if (data != null) {
            // we know the size, so if there are more building than one we can try to look for them
            List<GameEntity> entities = new List<GameEntity>();

            // Radii 1 to 4 are measured as the larger of the x and y distances from the found
            // cell, collecting buildings with the same id. The search stops at the first radius
            // with no match, or once the candidates reach the footprint area, such as 4 for a 2x2
            // building.
            for (int r = 1; r < 5; r++) {
                entities = _contexts.game.GetEntities(GameMatcher.Building).Where(e => e.building.id == building
                    && Math.Max(Math.Abs(e.position.value.x - cell.position.value.x), Math.Abs(e.position.value.y - cell.position.value.y)) == r).ToList();
                if (entities.Count == 0) {
                    break;
                }

                foreach(GameEntity e in entities) {
                    candidates.Add(e.position.value);
                }

                if (candidates.Count >= data.size.x * data.size.y) {
                    // all cells is match - stop searching
                    break;
                }
            }
        }

        return candidates;
    }

    public bool FindObstacle(Point camPos, ref Point place) {
        // At radius 0 the same point is checked twice, and the side loop runs zero times. Inactive
        // obstacles also match here, because GetObstacle is called without onlyActive.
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

        place = cell.position.value;
        return true;
    }

    private GameEntity FindCellWithObstacle(Point camPos, int r) {
        // start from top left corner
        Point curPos = new Point(camPos.x - r, camPos.y - r);
        // find horizontal border
        for (int i = 0; i < 2 * r + 1; i++) {
            var cell = this.GetObstacle(curPos);
            if (cell != null) {
                return cell;
            }
            cell = this.GetObstacle(curPos.Translate(0, 2 * r));
            if (cell != null) {
                return cell;
            }
            curPos = curPos.Translate(1,0);
        }
        curPos = curPos.Translate(-2 * r - 1, 1);

        // find vertical border
        for (int i = 0; i < 2 * r - 1; i++) {
            var cell = this.GetObstacle(curPos);
            if (cell != null) {
                return cell;
            }
            cell = this.GetObstacle(curPos.Translate(2 * r, 0));
            if (cell != null) {
                return cell;
            }
            curPos = curPos.Translate(0,1);
        }
        
        return null;
    }

    public bool FindShipToRefill(Point pos, ref Point place) {
        GameEntity ship = null;
        // Only radii 0 and 1 are searched, a 3x3 area around the point.
        for (int r = 0; r < 2; r++) {
            ship = this.FindShipToRefillInRadius(pos, r);
            if (ship != null) {
                break;
            }
        }

        if (ship == null) return false;

        place = ship.position.value;
        return true;
    }

    private GameEntity FindShipToRefillInRadius(Point pos, int r) {
        // start from top left corner
        Point curPos = new Point(pos.x - r, pos.y - r);
        // find horizontal border
        for (int i = 0; i < 2 * r + 1; i++) {
            var ship = this.GetShipToRefillAtPos(curPos);
            if (ship != null) {
                return ship;
            }
            ship = this.GetShipToRefillAtPos(curPos.Translate(0, 2 * r));
            if (ship != null) {
                return ship;
            }
            curPos = curPos.Translate(1,0);
        }
        curPos = curPos.Translate(-2 * r - 1, 1);

        // find vertical border
        for (int i = 0; i < 2 * r - 1; i++) {
            var ship = this.GetShipToRefillAtPos(curPos);
            if (ship != null) {
                return ship;
            }
            ship = this.GetShipToRefillAtPos(curPos.Translate(2 * r, 0));
            if (ship != null) {
                return ship;
            }
            curPos = curPos.Translate(0,1);
        }

        return null;
    }

    private GameEntity GetShipToRefillAtPos(Point point) {
        var shipEntity = _contexts.game.GetEntitiesWithPosition(point).FirstOrDefault(s => s.hasShip);
        // A ship qualifies only with more than one second of timer left; a ship without a timer
        // reads as 0 and is never chosen.
        if (shipEntity != null && this.GetLifetime(shipEntity) > 1.0f) {
            return shipEntity;
        }

        return null;
    }

    public EngNotation GetShipEffectiveProduction(GameEntity ship, List<GameEntity> buffer) {
        return _services.entity.GetShipEffectiveProduction(ship, buffer);
    }

    public bool IsRefillerOpened()
    {
        // The refiller counts as open once a research whose id equals the Refill enum name is
        // bought.
        return HasResearch(ResearchType.Refill.ToString());
    }

    /// <summary>The subsidy that a rewarded ad pays, of money or of science.</summary>
    public EngNotation GetSubsidy(bool science) {
        return _services.economic.Subsidy(science);
    }

    public EngNotation getMoneyOfferReward(float seconds) {
        // The boolean picks the currency: false asks for money income over the given seconds, and
        // getScienceOfferReward passes true for science.
        return _services.economic.Income(false, seconds);
    }

    public EngNotation getScienceOfferReward(float seconds) {
        return _services.economic.Income(true, seconds);
    }

    private enum BuildingEraseMode {
        /// <summary>
        /// GetCellForBuildingAtPos treats Soft, and any value other than Hard, as asking for empty
        /// cells, while Hard asks for built cells.
        /// </summary>
        None, Soft, Hard
    }
}
