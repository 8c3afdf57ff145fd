/*
 * Keeps the Unity views of stations, obstacles, buildings and the super ship in step with events
 * from the game and economic contexts. It listens through one game entity and one economic entity.
 * Station views are stored by station id, obstacle views by cell point, and building views in
 * lists. It also acts as the cached list for building markers, which are placed under station 0.
 * Deinit removes every listener and destroys the views.
 */
using Entitas;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class MapView : MonoBehaviour, ICachedList<BuildingMarker, BuildingMarkerInfo>,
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
    // With no game listener there is nothing subscribed, so nothing is undone.
    if (_gameListener == null)
      return;
    _gameListener.RemoveAnyStationListener(this);
    _gameListener.RemoveAnyObstacleListener(this);
    _gameListener.RemoveAnyBuildingListener(this);
    _gameListener.RemoveAnyBuildingRemovedListener(this);
    _gameListener.RemoveAnyBuildingProtoListener(this);
    _economicListener.RemoveAnyCurrentSkinListener(this);
    _gameListener.RemoveAnyBuildingRemovedInfoListener(this);
    _economicListener.RemoveAnyOfficesStatsListener(this);
    _economicListener.RemoveAnyEnergyListener(this);
    _gameListener.RemoveAnyRefillEventListener(this);
    _gameListener.RemoveAnyEngineerSentEventListener(this);
    DestroyListeners();
    DeinitBuildings();
    // The keys are copied to a list first, so DeinitStation can remove entries without breaking
    // the enumeration.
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
    // A proto event finds its view by the building's id string, not by its entity. A view that
    // exists is updated; otherwise a new one is created.
    BuildingViewProxy buildingViewProxy = _buildings.FirstOrDefault(e => e.id == id);
    if (buildingViewProxy != null)
    {
      UpdateBuilding(buildingViewProxy, entity);
    }
    else
    {
      CreateBuilding(entity);
    }
  }

  private void CreateHiddenStation(int id, StationInfo stationInfo)
  {
    Point centerPoint = stationInfo.point;
    MapStationView mapStationView = UnityEngine.Object.Instantiate<MapStationView>(StationPrefab);
    mapStationView.name = StationPrefab.name;
    mapStationView.Init(id, TemplateOf(stationInfo), centerPoint, _content.gameObject.transform, GetCurrentSkin(), _mapContent.env);
    stations[id] = mapStationView;

    // Every skin type is applied to the new view in turn.
    foreach (SkinType skin in (SkinType[]) Enum.GetValues(typeof (SkinType)))
      UpdateCurrentMapByType(mapStationView, skin);
  }

  public void OnAnyStation(GameEntity entity, int id, bool isPaid)
  {
    // For a known station only the env changes: a paid station hides it, and an unpaid one shows
    // it.
    if (stations.ContainsKey(id))
      stations[id].showEnv(!isPaid);
    // Ids that are not in the level data are ignored.
    if (stations.ContainsKey(id) || _data.GetStation(id) == null)
      return;
    MapStationView blueprint = StationPrefab;
    Point point = _data.GetStation(id).point;
    MapStationView mapStationView = UnityEngine.Object.Instantiate<MapStationView>(blueprint);
    mapStationView.name = blueprint.name;
    mapStationView.Init(id, TemplateOf(_data.GetStation(id)), point, _content.gameObject.transform, GetCurrentSkin(), _mapContent.env);
    mapStationView.showEnv(!isPaid);
    stations[id] = mapStationView;
  }

  private SkinData GetCurrentSkin()
  {
    // The first entity that has a CurrentSkin decides the skin.
    foreach (EconomicEntity current in _contexts.economic.GetGroup(EconomicMatcher.CurrentSkin).GetEntities())
      return SkinOf(current.currentSkin.value);
    // No skin chosen yet: the stations wear the base skin.
    SkinType baseSkin = default(SkinType);
    return SkinOf(baseSkin);
  }

  public void OnAnyCurrentSkin(EconomicEntity entity, SkinType value)
  {
    using (Dictionary<int, MapStationView>.Enumerator enumerator = stations.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        int id = enumerator.Current.Key;
        // Only stations that have a station entity in the game context take the new skin's env.
        GameEntity entityWithId = _contexts.game.GetEntitiesWithStation(id).FirstOrDefault();
        if (entityWithId != null)
        {
          MapStationView stationView = stations[id];
          stationView.UpdateView(SkinOf(value));
        }
      }
    }
    // Afterwards every skin type is applied again to every station.
    foreach (SkinType skinType in (SkinType[]) Enum.GetValues(typeof (SkinType)))
      foreach (MapStationView station in stations.Values) UpdateCurrentMapByType(station, skinType);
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
      CreateBuilding(entity);
    }
  }

  public void OnAnyBuildingRemoved(GameEntity entity)
  {
    foreach (BuildingViewProxy building in _buildings)
    {
      if (building.entity == entity)
      {
        // The break is needed because the list was just changed inside the foreach.
        _buildings.Remove(building);
        ForgetBuilding(building);
        building.PlayDetroyFx();
        building.Destroy();
        break;
      }
    }
  }

  public void OnAnyBuildingRemovedInfo(GameEntity entity, string id, int stationId, GameEntity e)
  {
    foreach (BuildingViewProxy building in _buildings)
    {
      // The view is matched against the last argument e, not against the event's own entity.
      if (building.entity == e)
      {
        _buildings.Remove(building);
        ForgetBuilding(building);
        building.PlayDetroyFx();
        building.Destroy();
        break;
      }
    }
  }

  private void CreateBuilding(GameEntity entity)
  {
    // An entity that lacks a building or a position gets no view.
    if (!entity.hasBuilding || !entity.hasPosition)
      return;
    BuildingViewProxy blueprint = ProxyPrefabOf(entity.building.type);
    Point position = entity.position.value;
    BuildingViewProxy buildingViewProxy = UnityEngine.Object.Instantiate<BuildingViewProxy>(blueprint);
    stations.TryGetValue(entity.position.stationId, out MapStationView mapStationView);
    buildingViewProxy.name = blueprint.name;
    // The view is parented to its station's view when that station is known, and otherwise to the
    // map content.
    buildingViewProxy.transform.parent = mapStationView != null ? mapStationView.transform : _content;
    buildingViewProxy.transform.position = position.ToUnityPositionDesign();
    buildingViewProxy.Init(_logic, this, _contexts, _buildingsDb.FindById(entity.building.id), entity);
    _buildings.Add(buildingViewProxy);
    RememberBuilding(buildingViewProxy);
  }

  private BuildingViewProxy FindBuilding(GameEntity entity)
  {
    return _buildings.FirstOrDefault(e => e.entity == entity);
  }

  private ObstacleView FindObstacle(GameEntity entity)
  {
    ObstacleView obstacle;
    // Obstacle views are keyed by cell, so a lookup needs the entity's position.
    return entity.hasPosition && obstacles.TryGetValue(entity.position.value, out obstacle) ? obstacle : null;
  }

  public void OnAnyRefillEvent(GameEntity entity, GameEntity target)
  {
    // Only views in the refillers list react to a refill event.
    BuildingViewProxy buildingViewProxy = _refillers.FirstOrDefault(r => r.entity == entity);
    if (buildingViewProxy == null)
      return;
    // The specialist is sent toward the target's view; if that view is missing, it gets null.
    if (buildingViewProxy.specialist != null)
      buildingViewProxy.specialist.RequestRefill(FindBuilding(target)?.transform);
    Ads.ShowInterstitial(Ads.DEFAULT_INTERSTITIAL_AD);
    // An interstitial ad is requested on every refill, and the target's fuel display is set to 0.
    _buildings.FirstOrDefault(p => p.entity == target)?.SetFuel(0);
  }

  public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward)
  {
    EngineersBuildingViewProxy engineers = _engineers;
    // When no engineers view is cached, the first building view that is an engineer is used.
    if (engineers == null)
      engineers = _buildings.FirstOrDefault(proxy => proxy.asEngineer()) as EngineersBuildingViewProxy;
    // Nothing happens unless both an engineers view and the obstacle's view exist. forward sends
    // an engineer and false recalls one.
    if (engineers == null || FindObstacle(obstacle) == null)
      return;
    if (forward) engineers.TryToSendEngineer(obstacle, FindObstacle(obstacle).transform); else engineers.TryToRecallEngineer(obstacle);
  }

  public void OnAnyObstacle(GameEntity entity, int hp, bool isActive)
  {
    if (entity.hasPosition) UpdateObstacle(entity.position.value, hp);
  }

  private void UpdateObstacle(Point pos, int hp)
  {
    if (obstacles.ContainsKey(pos))
    {
      obstacles[pos].hp = hp;
      // For example, hp going from 3 to 1 only updates the view, while hp 0 destroys the view and
      // drops it from the dictionary.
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
    GameObject gameObject = new GameObject("obstacle" + pos);
    gameObject.transform.parent = _content.gameObject.transform;
    gameObject.transform.position = pos.ToUnityPositionDesign();
    ObstacleView obstacleView = gameObject.AddComponent<ObstacleView>();
    obstacleView.Init(pos, hp, RandomObstacleSprite());
    return gameObject;
  }

  public void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points)
  {
    _markers.UpdateData(points);
  }

  public void DeleteItem(BuildingMarker item)
  {
    UnityEngine.Object.Destroy(item.gameObject);
  }

  public void UpdateItem(BuildingMarker item, BuildingMarkerInfo info)
  {
    item.UpdateInfo(info);
  }

  public BuildingMarker CreateItem(BuildingMarkerInfo info)
  {
    MapStationView mapStationView;
    // Markers are placed only under station 0; without it no marker is made and null is returned.
    if (stations.TryGetValue(0, out mapStationView))
    {
      GameObject gameObject = new GameObject("BuildingMarker");
      gameObject.transform.SetParent(mapStationView.transform);
      gameObject.transform.position = info.pos.ToUnityPositionDesign() + new Vector3(0.0f, 0.2f, 0.0f);
      BuildingMarker buildingMarker = gameObject.AddComponent<BuildingMarker>();
      Vector3 center = stations[0].transform.position;
      center.y += 0.15f;
      center.x += 0.007f;
      buildingMarker.UpdateInfo(info);
      buildingMarker.Init(info.spriteRef);
      return buildingMarker;
    }
    return null;
  }

  public bool IsCreatedFrom(BuildingMarker item, BuildingMarkerInfo info)
  {
    return item.IsCreatedFrom(info);
  }

  public int GetStationIdAtPosition(Point pos)
  {
    // Returns the first station in enumeration order that contains the point.
    using (Dictionary<int, MapStationView>.Enumerator enumerator = stations.GetEnumerator())
    {
      while (enumerator.MoveNext())
        if (enumerator.Current.Value.ContainsPosition(pos))
          return enumerator.Current.Key;
    }
    // A miss returns 0, which is also the id of the full-area station.
    return 0;
  }

  public Vector3 GetStationPosition(int id)
  {
    MapStationView mapStationView;
    // An unknown id gives the zero vector.
    return !stations.TryGetValue(id, out mapStationView) ? new Vector3() : mapStationView.transform.position;
  }

  public void ActivateSuperShip()
  {
    if (_superShip == null)
      return;
    _superShip.gameObject.SetActive(true);
  }

  public void DeactivateSuperShip()
  {
    if (_superShip == null)
      return;
    _superShip.gameObject.SetActive(false);
  }

  public void SetPrefab(SuperShipView prefab)
  {
    // Without a prefab (blank art), the ship is a plain object carrying its view.
    if (_superShip == null && prefab == null)
      _superShip = new GameObject("SuperShipView").AddComponent<SuperShipView>();
    // An existing ship view is reused, and a new one is made only when none exists.
    if (_superShip == null)
      _superShip = Instantiate<SuperShipView>(prefab);

    _superShip.Init(OnShipArrived);
    // The ship starts hidden and shows once it is activated.
    _superShip.gameObject.SetActive(false);
    // A ship that took off while its view was loading flies now.
    if (_contexts.game.isSuperShipActive)
      postResume();
  }

  private void OnShipArrived()
  {
    // On arrival the ship hides, and the map state then despawns it in the logic.
    DeactivateSuperShip();
    FSM.instance?.GetState<MapState>()?.OnShipArrived();
  }

  private void DeinitSuperShip()
  {
    if (_superShip == null)
      return;
    _superShip.Deinit();
    UnityEngine.Object.Destroy(_superShip.gameObject);
    // With the field cleared, later Activate, Deactivate and postResume calls do nothing.
    _superShip = null;
  }

  public void OnAnyOfficesStats(EconomicEntity entity, EngNotation rate)
  {
    BuildingViewProxy buildingViewProxy = _buildings.FirstOrDefault(e => e.asOffice());
    if (buildingViewProxy == null)
      return;
    // The bar shows the offices' rate against the most they can produce.
    EngNotation maxProduction = _contexts.economic.hasMoneyStats ? _contexts.economic.moneyStats.maxOfficesProduction : rate;
    buildingViewProxy.asOffice().UpdateValue(Fraction(rate, maxProduction));
  }

  public void OnAnyEnergy(EconomicEntity entity, EngNotation value, bool overflow)
  {
    BuildingViewProxy buildingViewProxy = _buildings.FirstOrDefault(b => b.asTower());
    if (buildingViewProxy == null)
      return;
    // As with the offices, missing stats make the value its own maximum.
    EngNotation maxEnergy = _contexts.economic.hasEnergyStats ? _contexts.economic.energyStats.maxStore : value;
    buildingViewProxy.asTower().UpdateValue(Fraction(value, maxEnergy));
  }

  public void postResume()
  {
    // With no ship view, nothing happens. Otherwise the ship is shown and sent flying toward
    // CurrentMarkerPosition.
    if (_superShip == null)
      return;
    ActivateSuperShip();
    _superShip.FlyToLogicPoint(CurrentMarkerPosition, 2f);
  }
}
