using System;
using RenvoLin.IAP;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using System.Linq;
using UnityEngine.AddressableAssets;

public class MapState :
  GameState<MapUI>,
  IAnyFastCalculateListener,
  IAdsRewardedListener,
  ITutorialState,
  IAscensionListener,
  IAnySuperShipActiveListener
{
  public IStateLoader loader;
  private int level;
  private LevelData _map;
  private float _lastTickTime;
  private EconomicEntity _economicListener;
  private string placementId;
  private AnalyticsListener _analyticsListener;
  private DateTime _pausedTime;
  private Contexts _contexts;
  private PlayerSave _save;
  private GameEntity _gameListener;
  private float _nextSuperShipSpawnTime;
  private float _nextMoneyOfferTime;
  private float _nextScienceOfferTime;

  /// <summary>
  /// Creates the world from the level and the player's save, shows the map and its HUD, listens to the world's
  /// events and tells the loading screen that the map is ready.
  /// </summary>
  protected override void OnEntered()
  {
    base.OnEntered();
    _contexts = fsm.contexts;
    var db = fsm.database;
    var save = _save = PlayerSave.Load();
    level = save.map.id;
    _map = fsm.services.level ?? db.maps.FindLevelData(level) ?? db.maps.Maps.FirstOrDefault();
    if (_map == null)
    {
      Debug.LogError("No level to play: the database has no levels");
      return;
    }
    save.map.id = level = _map.id;
    fsm.services.Init(_contexts, db, _map);
    Logic.Init(_contexts, fsm.services, db, _map, save);

    _economicListener = _contexts.economic.CreateEntity();
    _economicListener.AddAnyFastCalculateListener(this);
    _gameListener = _contexts.game.ascensionEntity;
    _gameListener.AddAscensionListener(this);
    _gameListener.AddAnySuperShipActiveListener(this);
    Ads.AddListener(this);
    Global.instance.OnApplicationPaused += OnApplicationPaused;
    _analyticsListener = new AnalyticsListener();
    _analyticsListener.Init(_contexts, Logic);

    var mapView = ui.content.GetComponent<MapView>() ?? ui.content.AddComponent<MapView>();
    mapView.Init(_contexts, Logic, _map, db);
    mapView.CameraControl.OnMapClick += Click;
    fsm.Register(mapView);
    fsm.TutorialState.Start(_contexts);
    ui.rightUI.init(Logic);
    ui.Show();
    loader?.StateLoaded();
  }

  /// <summary>The world keeps running while a window is open over the map, but not while a new run loads.</summary>
  public override bool IsInerruptable => !(fsm.CurrentState is AscensionLoadingState);

  /// <summary>
  /// A new run, after ascension: the world is saved and taken down, the save forgets the run (the map, its economy
  /// and the buildings' upgrades) and keeps the ascension and the rest, and the map is entered anew under the
  /// loading screen.
  /// </summary>
  public void NewRun(IStateLoader loadingScreen)
  {
    Exit();
    var fresh = JsonUtility.FromJson<PlayerSave>("{}");
    _save.map = fresh.map;
    _save.proto = fresh.proto;
    _save.economic.money = _save.economic.energy = _save.economic.science = EngNotation.zero;
    _save.economic.lastTick = 0;
    _save.Write();
    loader = loadingScreen;
    Enter();
  }

  private void CheckSuperShip()
  {
    if (ui.content == null)
      return;

    MapView mapView = ui.content.GetComponent<MapView>();

    if (!mapView.isActiveAndEnabled || _contexts.game.isSuperShipActive)
      return;

    if (UnityEngine.Time.time < _nextSuperShipSpawnTime)
      return;

    _nextSuperShipSpawnTime = UnityEngine.Time.time + Settings.SUPERSHIP_SPAWN_INTERVAL;
    mapView.ActivateSuperShip();
    Logic.SpawnSuperShip();
  }

  public void sellEnergy()
  {
    Logic.PlayerSellEnergy();
  }

  public void ResumeGame(TimeSpan spentTime)
  {
    double seconds = spentTime.TotalSeconds;
    EngNotation moneyCap = _contexts.economic.moneyStats.production * 120.0;
    EngNotation moneyEarned = _contexts.economic.moneyStats.production * seconds;
    EngNotation money = moneyCap < moneyEarned ? moneyCap : moneyEarned;
    EngNotation scienceCap = _contexts.economic.scienceStats.production * 120.0;
    EngNotation scienceEarned = _contexts.economic.scienceStats.production * seconds;
    EngNotation science = scienceCap < scienceEarned ? scienceCap : scienceEarned;
    if (ui.content != null)
      ui.content.GetComponent<MapView>().postResume();
    showResumeGameState(spentTime, money, science);
  }

  /// <summary>The time away is made up for: the world skips it, earning what it would have.</summary>
  private void showResumeGameState(TimeSpan spentTime, EngNotation money, EngNotation science)
  {
    _contexts.input.CreateEntity().AddSkipTime((float) spentTime.TotalSeconds, science, money);
  }

  private void OnApplicationPaused(bool paused)
  {
    var tick = _lastTickTime;
    var time = UnityEngine.Time.time;
    if (tick < 0.5f)
    {
      _lastTickTime = time;
      return;
    }

    if (paused)
    {
      _pausedTime = DateTime.Now;
      SaveGameService.Save(_contexts, _save);
      return;
    }
    else if (_pausedTime != DateTime.MinValue)
    {
      var spentTime = DateTime.Now - _pausedTime;
      
      if (spentTime.TotalSeconds >= 60.0)
      {
        _pausedTime = new DateTime();
        ResumeGame(spentTime);
        return;
      }
      
      ui.content.GetComponent<MapView>().postResume();
    }
    _pausedTime = new DateTime();
  }

  public void OnAnyFastCalculate(
    EconomicEntity entity,
    TimeSpan outTime,
    EngNotation moneyIncome,
    EngNotation scienceIncome)
  {
    ResumeGame(outTime);
  }

  public void MoneyOfferClosed()
  {
    _nextMoneyOfferTime = UnityEngine.Time.time + 600f;
    ui.rightUI.showMoneyOffer(false);
  }

  public void ScienceOfferClosed()
  {
    _nextScienceOfferTime = UnityEngine.Time.time + 600f;
    ui.rightUI.showScienceOffer(false);
  }

  /// <summary>Leaving the map saves the game and takes the world down.</summary>
  public override void Exit()
  {
    SaveGameService.Save(_contexts, _save);
    _economicListener.RemoveAnyFastCalculateListener(this);
    var mapView = ui.content.GetComponent<MapView>();
    mapView.CameraControl.OnMapClick -= Click;
    mapView.Deinit();
    fsm.TutorialState.Stop();
    _gameListener.RemoveAscensionListener(this);
    _gameListener.RemoveAnySuperShipActiveListener(this);
    ui.rightUI.UnSubscribe();
    Ads.RemoveListener(this);
    Global.instance.OnApplicationPaused -= OnApplicationPaused;
    _analyticsListener.Deinit();
    Logic.Deinit();
    base.Exit();
  }

  public override void Pause()
  {
    MapView mapView = ui.content.GetComponent<MapView>();
    mapView.DeactivateSuperShip();
    SoundManager.Instance.SetMusicVolume(0.0f);
  }

  public override void Resume()
  {
    ui.content.GetComponent<MapView>().postResume();
    SoundManager.Instance.SetMusicVolume(0.5f);
  }

  public override void Tick()
  {
    Logic.Tick();
    ui.content.GetComponent<MapView>()?.CameraControl?.UpdateScale();
    if (_lastTickTime == 0.0)
    {
      _lastTickTime = UnityEngine.Time.time;
      OnAscension(_gameListener, _gameListener.ascension.value);
    }
    else
      _lastTickTime = UnityEngine.Time.time;
    CheckSuperShip();
  }

  /// <summary>
  /// A tap on a cell of the map, when no other state takes the taps: a station not bought yet offers itself for sale;
  /// a building whose lifetime has run out is refilled, another shows its info; an active obstacle there is removed,
  /// by an engineer while one is free.
  /// </summary>
  public void Click(Point pos)
  {
    if (fsm.CurrentState != this)
      return;
    int stationId = Logic.GetStationIdAtPosition(pos);
    if (!Logic.IsStationBought(stationId) && _contexts.game.GetEntitiesWithPosition(pos).Any(e => e.isCell))
    {
      fsm.GetState<BuyStationState>().stationId = stationId;
      fsm.PushState<BuyStationState>();
      return;
    }
    var building = Logic.GetBuildingAt(pos);
    if (building != null && !building.active.value && Logic.GetBuildingProto(building.building.id).lifetimeSeconds > 0)
    {
      Logic.PlayerRefill(pos);
      return;
    }
    if (building != null)
    {
      fsm.GetState<BuildingInfoState>().entity = building;
      fsm.PushState<BuildingInfoState>();
      return;
    }
    if (Logic.GetObstacle(pos, true) == null)
      return;
    Logic.PlayerRemoveObstacle(pos, Logic.HasEngineers() ? RemoveObstacleType.Free : RemoveObstacleType.Paid);
  }

  public void OnRewardedAdsDidReward(string id)
  {
  }

  public void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult)
  {
  }

  public void OnRewardedAdsReady(string id)
  {
  }

  public void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey,
    string research, bool show)
  {
    this.ui.sharedUI.SetTutorialResearch(show);
  }

  public void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey,
    string upgrade, bool show)
  {
    this.ui.sharedUI.SetTutorialUpgrade(show);
  }

  public void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey,
    string building, bool show)
  {
    this.ui.sharedUI.SetTutorialBuild(show);
  }

  public void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey,
    string buttonKey, bool show)
  {
  }

  public void SetTutorialSendEngineer(AssetReference imageRef, string captionKey,
    string windowKey, bool show)
  {
    // An engineer is sent by a tap on an obstacle, as a tool is used.
    SetTutorialDestroyObstacle(imageRef, captionKey, windowKey, show);
  }

  /// <summary>The arrow on the map points at an obstacle that stands.</summary>
  public void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey,
    string windowKey, bool show)
  {
    var obstacle = _contexts.game.GetGroup(GameMatcher.Obstacle).GetEntities().FirstOrDefault(e => e.obstacle.isActive);
    SetTutorialFieldArrow(obstacle, show);
  }

  /// <summary>The arrow on the map points at a ship whose lifetime has run out.</summary>
  public void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey,
    bool show)
  {
    var ship = _contexts.game.GetGroup(GameMatcher.Ship).GetEntities().FirstOrDefault(e => e.hasActive && !e.active.value);
    SetTutorialFieldArrow(ship, show);
  }

  /// <summary>The arrow on the map points at a cell of a station not bought yet.</summary>
  public void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey,
    bool show)
  {
    var cell = _contexts.game.GetGroup(GameMatcher.Cell).GetEntities().FirstOrDefault(e => !Logic.IsStationBought(e.position.stationId));
    SetTutorialFieldArrow(cell, show);
  }

  /// <summary>Shows the arrow on the map over the entity's cell; with no entity, or to hide the hint, it goes.</summary>
  private void SetTutorialFieldArrow(GameEntity target, bool show)
  {
    if (target != null)
      ui.fieldTutorialArrow.transform.position = Settings.PointToPos(target.position.value);
    ui.fieldTutorialArrow.SetActive(show && target != null);
  }

  public void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey,
    bool show)
  {
    if (show)
      this._contexts.economic.ReplaceEnergy(this._contexts.economic.energyStats.maxStore, true);
    this.ui.topUI.SetTutorialSellEnergy(show);
  }

  public void OnSubsidyClick()
  {
  }

  public void OnAscension(GameEntity entity, int value)
  {
  }

  /// <summary>The super ship has taken off: it shows and flies over the map.</summary>
  public void OnAnySuperShipActive(GameEntity entity)
  {
    if (!entity.isSuperShipActive)
      return;
    ui.content.GetComponent<MapView>().postResume();
  }

  public void OnShipArrived()
  {
    Logic.DespawnSuperShip();
  }

  /// <summary>The player tapped the flying super ship.</summary>
  public void OnShipClicked()
  {
    Logic.ClickSuperShip();
  }
}
