using Entitas;
using System;
using RenvoLin.DeepSpace;
using RenvoLin.DeepSpace.Extensions;
using RenvoLin.DeepSpace.Member;
using Decorators;
using System.Collections.Generic;
using RenvoLin.Tools;
using RenvoLin.Strategic;
using System.Linq;
using UnityEngine;

public partial class MapView : CachedList<BuildingMarker, BuildingMarkerInfo>,
  ViewProxy<SuperShipView>,
  IAnyStationListener,
  IAnyObstacleListener,
  IAnyBuildingListener,
  IAnyBuildingRemovedListener,
  IAnyOfficesStatsListener,
  IAnyEnergyListener,
  IAnyRefillEventListener,
  IAnyEngineerSentEventListener,
  IAnyCurrentSkinListener,
  IAnyBuildingRemovedInfoListener,
  IAnyBuildingProtoListener
{
  private Dictionary<int, MapStationView> stations = new Dictionary<int, MapStationView>();
  private Dictionary<Point, ObstacleView> obstacles = new Dictionary<Point, ObstacleView>();
  private LevelData _data;
  private IMapLogicInfo _logic;
  private Transform _content;
  private MapContent _mapContent;
  private GameEntity _gameListener;
  private EconomicEntity _economicListener;
  private TemplatesDB _templatesDb;
  private BuildingsDB _buildingsDb;
  private List<BuildingViewProxy> _buildings = new List<BuildingViewProxy>();
  private StrategicCameraControl _cameraControl;
  private Contexts _contexts;
  private List<BuildingViewProxy> _refillers = new List<BuildingViewProxy>();
  private EngineersBuildingViewProxy _engineers;
  private SuperShipView _superShip;
  private MonoBehaviour _coroutinesContent;
  private Coroutine _currentRoutine;

  public void Deinit()
  {
    _gameListener.RemoveAnyStationListener(this);
    _gameListener.RemoveAnyObstacleListener(this);
    _gameListener.RemoveAnyBuildingListener(this);
    _gameListener.RemoveAnyBuildingRemovedListener(this);
    _gameListener.RemoveAnyBuildingProtoListener(this);
    _economicListener.RemoveAnyCurrentSkinListener(this);
    _gameListener.RemoveAnyBuildingRemovedInfoListener(this);
    _economicListener.RemoveOfficesStatsListener(this);
    _economicListener.RemoveEnergyListener(this);
    _gameListener.RemoveAnyRefillEventListener(this);
    _gameListener.RemoveAnyEngineerSentEventListener(this);
    App.ui.ClearDecPopup();
    stations.Keys.ToList().ForEach(DeinitStation);
    DeinitSuperShip();
  }

  public void OnAnyBuildingProto(
    GameEntity entity,
    string id,
    bool isUnlocked,
    int lifetimeSeconds,
    int upgradeLevel,
    EngNotation production)
  {
    BuildingViewProxy buildingViewProxy = _buildings.FirstOrDefault(e => e.id == id);
    if (buildingViewProxy != null)
    {
      UpdateBuilding(buildingViewProxy, entity);
    }
    else
    {
      App.ui.ClearDecPopup();
      CreateBuilding(entity);
    }
  }

  private void CreateHiddenStation(int id, StationInfo stationInfo)
  {
    Point centerPoint = Point.Zero + new Point(stationInfo.Width / 2.0, stationInfo.Height / 2.0);
    MapStationView mapStationView = UnityEngine.Object.Instantiate<MapStationView>(stationInfo.Prefab);
    mapStationView.name = stationInfo.Prefab.name;
    mapStationView.Init(id, stationInfo, centerPoint, _content.gameObject.transform, stationInfo.GetSkin(), _mapContent.env);
    stations[id] = mapStationView;
    _data.AddHiddenStation(centerPoint);

    foreach (SkinType skin in (SkinType[]) Enum.GetValues(typeof (SkinType)))
      UpdateCurrentMapByType(mapStationView, skin);
  }

  public void OnAnyStation(GameEntity entity, int id, bool isPaid)
  {
    if (!entity.hasEnabled || !entity.isEnabled || stations.ContainsKey(id) || !entity.hasLocation)
      return;
    MapStationView blueprint = _templatesDb.Find(entity.station.TemplateName).Prefab;
    Point point = (Point) entity.location.Position;
    MapStationView mapStationView = UnityEngine.Object.Instantiate<MapStationView>(blueprint);
    mapStationView.name = blueprint.name;
    mapStationView.Init(id, entity.station.Template, point, _content.gameObject.transform, GetCurrentSkin(), _mapContent.env);
    mapStationView.showEnv(!isPaid);
    stations[id] = mapStationView;
  }

  private SkinData GetCurrentSkin()
  {
    foreach (EconomicEntity current in _contexts.economic.GetGroup(EconomicMatcher.CurrentSkin).GetEntities())
      return current.skin.Get(current.currentSkin.Value);
    BaseSkinData baseSkinData = _contexts.economic.GetBaseSkinDB().Get("base1");
    _contexts.economic.CreateCurrentSkin(baseSkinData.id, true);
    _contexts.economic.ReplaceCurrentSkin(baseSkinData.type);
    return baseSkinData;
  }

  public void OnAnyCurrentSkin(EconomicEntity entity, SkinType value)
  {
    using (Dictionary<int, MapStationView>.Enumerator enumerator = stations.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        int id = enumerator.Current.Key;
        GameEntity entityWithId = _contexts.game.GetEntityWithId(id);
        if (entityWithId != null)
        {
          MapStationView forStation = stations[id];
          forStation.UpdateView(entityWithId.station.Template.skin.Get(value));
        }
      }
    }
    foreach (SkinType key in (SkinType[]) Enum.GetValues(typeof (SkinType)))
      UpdateCurrentMapByType(stations[0], key);
  }

  public void OnAnyBuilding(GameEntity entity, string id, BuildingType type)
  {
    BuildingViewProxy buildingViewProxy = FindBuilding(entity);
    if (buildingViewProxy != null)
    {
      UpdateBuilding(buildingViewProxy, entity);
    }
    else
    {
      App.ui.ClearDecPopup();
      CreateBuilding(entity);
    }
  }

  public void OnAnyBuildingRemoved(GameEntity entity)
  {
    foreach (BuildingViewProxy building in _buildings)
    {
      if (building.entity == entity)
      {
        _buildings.Remove(building);
        _contexts.ui.hUD.DestroyResistancePanel();
        building.PlayDetroyFx();
        building.Destroy();
        UpdateCurrentBuildingMarkers((_contexts.game.superShipEntity.superShip.Logic as SuperShip).buildings);
        _contexts.ui.hUD.DecResistancePopupController.ShowTimeExpired();
        break;
      }
    }
  }

  public void OnAnyBuildingRemovedInfo(GameEntity entity, string id, int stationId, GameEntity e)
  {
    foreach (BuildingViewProxy building in _buildings)
    {
      if (building.id == id)
      {
        _buildings.Remove(building);
        _contexts.ui.hUD.DestroyResistancePanel();
        building.PlayDetroyFx();
        building.Destroy();
        UpdateCurrentBuildingMarkers((_contexts.game.superShipEntity.superShip.Logic as SuperShip).buildings);
        _contexts.ui.hUD.DecResistancePopupController.ShowTimeExpired();
        break;
      }
    }
    UpdateCurrentBuildingMarkers((_contexts.game.superShipEntity.superShip.Logic as SuperShip).buildings);
  }

  private void CreateBuilding(GameEntity entity)
  {
    BuildingViewProxy blueprint = _buildingsDb.Find(entity.building.Id).Prefab;
    Point position = (Point) entity.mapPoint.Value;
    int? expirationSeconds = entity.buildingVulnerableExpiration?.Seconds;
    BuildingViewProxy buildingViewProxy = UnityEngine.Object.Instantiate<BuildingViewProxy>(blueprint);
    MapStationView mapStationView = stations[entity.building.StationId];
    buildingViewProxy.name = blueprint.name;
    buildingViewProxy.transform.parent = mapStationView.transform;
    buildingViewProxy.Init(entity, expirationSeconds.GetValueOrDefault(), position);
    _buildings.Add(buildingViewProxy);
    
  }

  private BuildingViewProxy FindBuilding(GameEntity entity)
  {
    return _buildings.FirstOrDefault(e => e.entity == entity);
  }

  private ObstacleView FindObstacle(GameEntity entity)
  {
    ObstacleView obstacle;
    return entity.hasMapPoint && obstacles.TryGetValue((Point) entity.mapPoint.Value, out obstacle) ? obstacle : null;
  }

  public void OnAnyRefillEvent(GameEntity entity, GameEntity target)
  {
    BuildingViewProxy buildingViewProxy = _refillers.FirstOrDefault(r => r.entity == entity);
    if (buildingViewProxy == null)
      return;
    if (buildingViewProxy.specialist != null)
      buildingViewProxy.specialist.PlayEffect();
    AdsProvider.loadAndShowAdsInterstitial();
    _buildings.FirstOrDefault(p => p.entity == target)?.SetFuel(0);
  }

  public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward)
  {
    EngineersBuildingViewProxy engineers = _engineers;
    if (engineers == null)
      engineers = _buildings.FirstOrDefault(of => of.asEngineer()) as EngineersBuildingViewProxy;
    if (engineers == null || engineers.ObstacleMove != null)
      return;
    engineers.showSendZoneAssist(obstacle.mapPoint.Value, forward, _data.templatesDB);
  }

  public void OnAnyObstacle(GameEntity entity, int hp, bool isActive)
  {
    UpdateObstacle((Point) entity.mapPoint.Value, hp);
  }

  private void UpdateObstacle(Point pos, int hp)
  {
    if (obstacles.ContainsKey(pos))
    {
      if (hp != 0)
        return;
      UnityEngine.Object.Destroy(obstacles[pos].gameObject);
      obstacles.Remove(pos);
    }
    else
      obstacles[pos] = CreateObstacle(pos, hp).GetComponent<ObstacleView>();
  }

  private GameObject CreateObstacle(Point pos, int hp)
  {
    ObstacleData random = _contexts.view.obstacleDB.Data.GetRandom<ObstacleData>();
    GameObject gameObject = new GameObject("obstacle" + pos);
    gameObject.transform.parent = _content.gameObject.transform;
    gameObject.transform.position = pos.ToUnityPositionDesign();
    ObstacleView obstacleView = gameObject.AddComponent<ObstacleView>();
    Instantiate<Sprite>(random.image.asset).CreateSprite(gameObject, new Vector3(0.0f, 0.1f), "Obstacle");
    obstacleView.Init(pos, -1, random.image.asset);
    return gameObject;
  }

  public void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points)
  {
    Initialize(points);
  }

  protected override void DeleteItem(BuildingMarker item)
  {
    UnityEngine.Object.Destroy(item.gameObject);
  }

  protected override void UpdateItem(BuildingMarker item, BuildingMarkerInfo info)
  {
  }

  protected override BuildingMarker CreateItem(BuildingMarkerInfo info)
  {
    MapStationView mapStationView;
    if (stations.TryGetValue(0, out mapStationView))
    {
      GameObject gameObject = new GameObject("BuildingMarker");
      gameObject.transform.SetParent(mapStationView.transform);
      gameObject.transform.position = info.position.ToUnityPositionDesign() + new Vector3(0.0f, 0.2f, 0.0f);
      Sprite sprite = Decorator.GetUpgradeData(info.type, info.currentLevel / 10, 0).Icon.asset;
      if (info.state == BuildingMarkerState.Locked)
        sprite = Decorator.GetDefaultSprite(info.type, DefaultIcons.Small);
      BuildingMarker buildingMarker = gameObject.AddComponent<BuildingMarker>();
      Vector3 center = stations[0].transform.position;
      center.y += 0.15f;
      center.x += 0.007f;
      buildingMarker.Init(info, center, sprite);
      return buildingMarker;
    }
    return null;
  }

  protected override bool IsCreatedFrom(BuildingMarker item, BuildingMarkerInfo info)
  {
    return item.IsCreatedFrom(info);
  }

  public int GetStationIdAtPosition(Point pos)
  {
    using (Dictionary<int, MapStationView>.Enumerator enumerator = stations.GetEnumerator())
    {
      while (enumerator.MoveNext())
        if (enumerator.Current.Value.ContainsPosition(pos))
          return enumerator.Current.Key;
    }
    return 0;
  }

  public Vector3 GetStationPosition(int id)
  {
    MapStationView mapStationView;
    return !stations.TryGetValue(id, out mapStationView) ? new Vector3() : mapStationView.transform.position;
  }

  public void ActivateSuperShip()
  {
    _superShip.gameObject.SetActive(true);
  }

  public void DeactivateSuperShip()
  {
    _superShip.gameObject.SetActive(false);
  }

  public void SetPrefab(SuperShipView prefab)
  {
    if (_superShip == null)
      _superShip = Instantiate<SuperShipView>(prefab);

    _superShip.Init(OnShipArrived);
    _superShip.gameObject.SetActive(false);
  }

  private void OnShipArrived()
  {
    _contexts.game.superShipEntity.superShip.Logic.Service = 0;
    _contexts.game.superShipEntity.superShip.SetService(_contexts.ui.hUD.StoreView, _contexts.game.superShipEntity.superShip.Logic as SuperShip);
  }

  private void DeinitSuperShip()
  {
    if (_superShip == null)
      return;
    _superShip.Deinit();
    _createdAssets.Release(_superShip);
    UnityEngine.Object.Destroy(_superShip.gameObject);
  }

  public void OnAnyOfficesStats(EconomicEntity entity, EngNotation rate)
  {
    BuildingViewProxy buildingViewProxy = _buildings.FirstOrDefault(e => e.asOffice());
    if (buildingViewProxy == null)
      return;
    EngNotation scienceIncomeTarget = _contexts.economic.scienceIncome.ScienceIncomeTarget;
    EngNotation y = (double) _contexts.economic.scienceIncomeBonus.Value == 0.0 ? scienceIncomeTarget / _contexts.economic.scienceIncomeBaseBonus.Value : scienceIncomeTarget / _contexts.economic.scienceIncomeBonus.Value / _contexts.economic.scienceIncomeBaseBonus.Value;
    buildingViewProxy.asOffice().SetBar(rate, y, buildingViewProxy.workStatus.status, addScienceAction:  delegate(GameObject add)
    {
      OfficesView officesView = null;
      UiFactory.loadAsync<OfficesView>(this._contexts.ui.hUD.Popups, (Action<GameObject,OfficesView>) ((prefab, view) => officesView = view));
      officesView.onClose = () => officesView = null;
      officesView.onDisplaySciencePack = () =>
      {
        List<ScienceBonusData> sciencePacks = this._contexts.economic.GetScienceBonusDB().GetDataByType<ScienceBonusData>(ScienceBonusType.Pack);
        if (sciencePacks.Count == 0)
          return;
        IAPItemData iapItem = this._contexts.enumsIAP.iAPType.GetDataByType(sciencePacks[0].realCurrency.type, sciencePacks[0].realCurrency.price);
        this._contexts.ui.hUD.Store.ShowPurchaseOffer(iapItem.entity);
      };
      officesView.Init(rate, y);
    });
    buildingViewProxy.asOffice().SetRewardBar(rate, 15E-08f / ((float) (1.0 / _contexts.economic.rocketSpeedCoefficient.value) * (float) _contexts.economic.rocketTimeMax.value), buildingViewProxy.workStatus.status);
  }

  public void OnAnyEnergy(EconomicEntity entity, EngNotation value, bool overflow)
  {
    if (App.IsPaused(App.PauseTypes.FirstScene))
      return;
    BuildingViewProxy buildingViewProxy = _buildings.FirstOrDefault(b => b.entity.genome.Type == BuildingType.Tower);
    if (buildingViewProxy == null)
      return;
    buildingViewProxy.asTower().SetBar(value, (EngNotation) _contexts.economic.maxEnergy.value, buildingViewProxy.workStatus.status);
  }

  public void postResume()
  {
    if (_superShip == null)
      return;
    ActivateSuperShip();
    _superShip.FlyToLogicPoint((_contexts.game.superShipEntity.superShip.Logic as SuperShip).currentMarkerPosition, 2f);
  }
}
