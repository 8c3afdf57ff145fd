using Entitas;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

/// <summary>
/// Setting up the map view: what it follows in the world, the views of what already exists, and the prefabs and skins
/// it draws with.
/// </summary>
public partial class MapView
{
  /// <summary>The station drawn for each station of the level (a MapStationView loaded from Resources when unset).</summary>
  public MapStationView stationPrefab;
  /// <summary>A building on the map, and the engineers' building (whose astronauts fly to obstacles).</summary>
  public BuildingViewProxy buildingPrefab;
  public EngineersBuildingViewProxy engineersBuildingPrefab;
  public AssetReference superShipPrefab = new AssetReference();
  /// <summary>The obstacles' looks, one picked at random for each obstacle.</summary>
  public List<Sprite> obstacleSprites = new List<Sprite>();
  /// <summary>The skin the stations wear for each SkinType, in the enum's order.</summary>
  public SkinData[] skins = new SkinData[0];

  private CachedAggregatedList<BuildingMarker, BuildingMarkerInfo> _markers;

  /// <summary>The camera over the map, whose OnMapClick reports a tap on a cell.</summary>
  public StrategicCameraControl CameraControl => _cameraControl;

  public void Init(Contexts contexts, MapLogic logic, LevelData level, StaticDatabase db)
  {
    if (_gameListener != null)
      Deinit();

    _contexts = contexts;
    _logic = logic;
    _data = level;
    _templatesDb = db.templates;
    _buildingsDb = db.buildings;
    _coroutinesContent = this;
    SceneValues(this);
    foreach (SkinData skin in skins)
      foreach (LayerData layer in skin.GetLayers())
        if (layer.asset == null)
          layer.asset = Resources.Load<SpriteRenderer>(layer.id).gameObject;

    _mapContent = GetComponent<MapContent>() ?? gameObject.AddComponent<MapContent>();
    if (_mapContent.content == null)
      _mapContent.content = NewChild("content");
    if (_mapContent.env == null)
      _mapContent.env = NewChild("env");
    _content = _mapContent.content;

    // The camera's rig: the control moves the camera over the map; the pinch gesture on it zooms.
    GameObject rig = Camera.main.gameObject;
    _cameraControl = rig.GetComponent<StrategicCameraControl>() ?? rig.AddComponent<StrategicCameraControl>();
    SceneValues(_cameraControl);
    _cameraControl.Init(new Rect(0, 0, level.width, level.height));
    CameraPitchTrigger pitch = rig.GetComponent<CameraPitchTrigger>() ?? rig.AddComponent<CameraPitchTrigger>();
    pitch.OnPitch ??= new CameraPitchTrigger.PitchEvent();
    pitch.OnPitch.RemoveListener(_cameraControl.OnPitch);
    pitch.OnPitch.AddListener(_cameraControl.OnPitch);

    _markers = new CachedAggregatedList<BuildingMarker, BuildingMarkerInfo>(this);

    _gameListener = contexts.game.CreateEntity();
    _gameListener.AddAnyStationListener(this);
    _gameListener.AddAnyObstacleListener(this);
    _gameListener.AddAnyBuildingListener(this);
    _gameListener.AddAnyBuildingRemovedListener(this);
    _gameListener.AddAnyBuildingProtoListener(this);
    _gameListener.AddAnyBuildingRemovedInfoListener(this);
    _gameListener.AddAnyRefillEventListener(this);
    _gameListener.AddAnyEngineerSentEventListener(this);
    _economicListener = contexts.economic.CreateEntity();
    _economicListener.AddAnyCurrentSkinListener(this);
    _economicListener.AddAnyOfficesStatsListener(this);
    _economicListener.AddAnyEnergyListener(this);

    CreateExistingViews();

    if (superShipPrefab != null && isActiveAndEnabled)
      _currentRoutine = StartCoroutine(AsyncUtils.InstantiatePrefab(superShipPrefab, this));
    else
      SetPrefab(null);
  }

  /// <summary>The buildings of one kind on the map.</summary>
  public List<BuildingViewProxy> GetBuildingsByType(BuildingType type)
  {
    return _buildings.FindAll(b => b.Type == type);
  }

  /// <summary>Draws what the world already holds, as the events would have.</summary>
  private void CreateExistingViews()
  {
    foreach (GameEntity station in _contexts.game.GetEntities(GameMatcher.Station))
      OnAnyStation(station, station.station.id, station.station.isPaid);
    foreach (GameEntity building in _contexts.game.GetEntities(GameMatcher.Building))
      if (FindBuilding(building) == null)
        CreateBuilding(building);
    foreach (GameEntity obstacle in _contexts.game.GetEntities(GameMatcher.Obstacle))
      OnAnyObstacle(obstacle, obstacle.obstacle.hp, obstacle.obstacle.isActive);
    if (_contexts.economic.hasOfficesStats)
      OnAnyOfficesStats(_contexts.economic.officesStatsEntity, _contexts.economic.officesStats.rate);
    if (_contexts.economic.hasEnergy)
      OnAnyEnergy(_contexts.economic.energyEntity, _contexts.economic.energy.value, _contexts.economic.energy.overflow);
  }

  /// <summary>Gives a component the values the scene sets on it: Resources/(its type).json, when there is one.</summary>
  private static void SceneValues(Component component)
  {
    TextAsset values = Resources.Load<TextAsset>(component.GetType().Name);
    if (values != null)
      JsonUtility.FromJsonOverwrite(values.text, component);
  }

  private Transform NewChild(string childName)
  {
    var child = new GameObject(childName).transform;
    child.SetParent(transform, false);
    return child;
  }

  private MapStationView StationPrefab
  {
    get
    {
      if (stationPrefab == null)
        stationPrefab = Resources.Load<MapStationView>("MapStationView");
      return stationPrefab;
    }
  }

  private BuildingViewProxy ProxyPrefabOf(BuildingType type)
  {
    if (type == BuildingType.Engineers)
    {
      if (engineersBuildingPrefab == null)
        engineersBuildingPrefab = Resources.Load<EngineersBuildingViewProxy>("EngineersBuildingViewProxy");
      return engineersBuildingPrefab;
    }
    if (buildingPrefab == null)
      buildingPrefab = Resources.Load<BuildingViewProxy>("BuildingViewProxy");
    return buildingPrefab;
  }

  /// <summary>The layout of a station of the level.</summary>
  private TemplateData TemplateOf(StationInfo station)
  {
    return _templatesDb.FindTemplate(station.templateId) ?? new TemplateData();
  }

  private SkinType CurrentSkinType => _contexts.economic.hasCurrentSkin ? _contexts.economic.currentSkin.value : default(SkinType);

  private SkinData SkinOf(SkinType type)
  {
    int index = (int) type;
    return skins != null && index < skins.Length && skins[index] != null ? skins[index] : new SkinData();
  }

  /// <summary>Dresses the station in the skin of that type when it is the current one.</summary>
  private void UpdateCurrentMapByType(MapStationView station, SkinType type)
  {
    if (type == CurrentSkinType)
      station.UpdateView(SkinOf(type));
  }

  private void DeinitStation(int id)
  {
    MapStationView station = stations[id];
    stations.Remove(id);
    if (station == null)
      return;
    station.Deinit();
    Destroy(station.gameObject);
  }

  /// <summary>A building or its kind (its proto) changed.</summary>
  private void UpdateBuilding(BuildingViewProxy building, GameEntity entity)
  {
    if (entity.hasBuildingProto)
    {
      foreach (BuildingViewProxy same in _buildings.Where(b => b.id == building.id).ToList())
        same.BuildingProtoUpdated(entity.buildingProto.visualUpgradeLevel);
      return;
    }
    if (entity.hasPosition)
      building.transform.position = entity.position.value.ToUnityPositionDesign();
  }

  private void RememberBuilding(BuildingViewProxy building)
  {
    if (building.Type == BuildingType.Refiller)
      _refillers.Add(building);
    if (building is EngineersBuildingViewProxy engineers)
      _engineers = engineers;
  }

  private void ForgetBuilding(BuildingViewProxy building)
  {
    _refillers.Remove(building);
    if (_engineers == building)
      _engineers = null;
  }

  private void DeinitBuildings()
  {
    foreach (BuildingViewProxy building in _buildings.ToList())
      building.Destroy();
    _buildings.Clear();
    _refillers.Clear();
    _engineers = null;

    foreach (ObstacleView obstacle in obstacles.Values)
      if (obstacle != null)
        Destroy(obstacle.gameObject);
    obstacles.Clear();

    _markers?.Deinit();
  }

  private void DestroyListeners()
  {
    if (_currentRoutine != null)
      StopCoroutine(_currentRoutine);
    _currentRoutine = null;
    if (_gameListener.isEnabled)
      _gameListener.Destroy();
    if (_economicListener.isEnabled)
      _economicListener.Destroy();
    _gameListener = null;
    _economicListener = null;
  }

  private Sprite RandomObstacleSprite()
  {
    if (obstacleSprites == null || obstacleSprites.Count == 0)
      return null;
    return obstacleSprites[Random.Range(0, obstacleSprites.Count)];
  }

  /// <summary>Where the super ship flies: the first marker shown, else the middle of the first station.</summary>
  private Point CurrentMarkerPosition
  {
    get
    {
      if (_markers != null && _markers.Items.Count > 0 && _markers.Items[0].info != null)
        return _markers.Items[0].info.pos;
      return stations.Count > 0 ? stations.Values.First().GetCellNearbyCenter() : Point.zero;
    }
  }

  /// <summary>value / max as a bar's fill, 0 when max is 0.</summary>
  private static float Fraction(EngNotation value, EngNotation max)
  {
    return max.isZero() ? 0f : (value / max).ToFloat();
  }
}
