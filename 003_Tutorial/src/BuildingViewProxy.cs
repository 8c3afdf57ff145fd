using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingViewProxy : MonoBehaviour, ViewProxy<BuildingView>, IActiveListener, IShipListener, IOreConverterListener
{
    private Coroutine _loadPrefabRoutine;
    
    public GameEntity Entity { get; private set; }
    protected BuildingView _view;
    private BuildingData _data;

    public BuildingData Data => _data;

    private Contexts _contexts;
    private MapView _mapView;
    private IMapLogicInfo _logic;

    private BuildingState _state;

    private Animator animatorZzz;
    private GameObject stateSparks;
    private GameObject stateLightning;
    private GameObject stateExclamation;

    public virtual void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts,
        BuildingData data, GameEntity entity)
    {
        this.Entity = entity;
        this._mapView = mapView;
        this._logic = logic;
        this._data = data;
        this._contexts = contexts;
                
        entity.Subscribe(this);

        var asset = _mapView.mapSkin.buildingViewOf(data.id, _data.visualUpgradeLevel);

        TryToRequestRefill(entity.position.transform);
            
        _viewPrefabAsset = asset;
    }

    public void setState(BuildingState state)
    {
        if (state != _state)
        {
            _state = state;
            if (state == BuildingState.NO_ENERGY)
            {
                if (animatorZzz != null) animatorZzz.SetBool("active", true);
                if (stateLightning != null) stateLightning.SetActive(false);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateExclamation != null) stateExclamation.SetActive(false);
            }
            else if (state == BuildingState.OFF)
            {
                if (animatorZzz != null) animatorZzz.SetBool("active", false);
                if (stateLightning != null) stateLightning.SetActive(true);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateExclamation != null) stateExclamation.SetActive(false);
            }
            else if(state == BuildingState.WITHOUT_ORE)
            {
                if (animatorZzz != null) animatorZzz.SetBool("active", true);
                if (stateExclamation != null) stateExclamation.SetActive(true);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateLightning != null) stateLightning.SetActive(false);
            }
            else if(state == BuildingState.CONVERTING)
            {
                if (animatorZzz != null) animatorZzz.SetBool("active", false);
                if (stateLightning != null) stateLightning.SetActive(false);
                if (stateSparks != null) stateSparks.SetActive(true);
                if (stateExclamation != null) stateExclamation.SetActive(false);
            }
        }
    }

    public void SetPrefab(BuildingView prefab)
    {
        if (prefab is BuildingView)
        {
            if (_view is BuildingView)
            {
                ModelChanged();

                return;
            }
            
            if (_view is BuildingView && _loadPrefabRoutine == null)
            {
                DeinitInternal();
            }

            _view = Instantiate(prefab, transform);
            _view.transform.localScale = prefab.transform.localScale;
            
            _view.Init(_logic, _mapView, _contexts, _data, Entity);
        }
    }
    
    public virtual void Deinit(bool animated = false)
    {
        if (Entity != null)
        {
            Entity.Unsubscribe(this);
            Entity = null;
        }
        if (_view is BuildingView)
        {
            DeinitInternal();
            return;
        }
    }

    protected virtual void DeinitInternal()
    {
        if (_view is BuildingView)
        {
            _view.DeinitFirstPass();
            if (animatorZzz != null) animatorZzz.gameObject.SetActive(false);
            if (stateSparks != null) stateSparks.SetActive(false);
            if (stateLightning != null) stateLightning.SetActive(false);
            if (stateExclamation != null) stateExclamation.SetActive(false);
            Destroy(_view);
            _view = null;
            return;
        }
    }

    protected virtual void ModelChanged()
    {
        if (Entity != null && Entity.hasBuildingState)
        {
            this.setState(Entity.buildingState.value);
        }
        if (_view != null)
        {
            _view.ModelChanged();
        }
    }

    private void updateShip()
    {
        if (Entity.shipProduction.value.As<double>() > 0.0)
        {
            this.setState(BuildingState.CONVERTING);
            return;
        }
        if (Entity.shipRestriction.restricted)
        {
            this.setState(BuildingState.OFF);
            return;
        }
        this.setState(BuildingState.NO_ENERGY);
    }

    private void updateOreConverter()
    {
        if (Entity.oreConverter.production.As<double>() <= 0.0)
        {
            setState(BuildingState.NO_ENERGY);
            return;
        }
        if (Entity.globalResourceIO.metaPowerConsumption.As<double>() < BigDouble.Epsilon)
        {
            setState(BuildingState.OFF);
            return;
        }
        if (Entity.growOreConverter.clampedProduction.As<double>() < BigDouble.Epsilon)
        {
            setState(BuildingState.WITHOUT_ORE);
            return;
        }
        setState(BuildingState.CONVERTING);
    }
    
    public void OnActive(GameEntity entity, bool value)
    {
    }

    private UnityEngine.AddressableAssets.AssetReference _viewPrefabAsset;
    private int _visualUpgradeLevel = -1;
    private bool _hasRefiller = false;
    private List<GameEntity> buffer;

    public void TryToRequestRefill(Transform pos)
    {
        var position = pos.position;
        
        buffer = new List<GameEntity>();
        
        var entities = _contexts.game.GetGroup(GameMatcher.AllOf
            (GameMatcher.EnergySphereRefiller, GameMatcher.EnergySphereRefillable));
        
        entities.ForEach(e =>
        {
           if ((MapController.TestInGeozone(position, GeoZoneType.SUPPORTED, new Vec2().FromVector3(e.position.origin), (e.gameObject.width + e.gameObject.height) * 0.5f > 1.49f)
                == EGeozoneCheckResult.POINT_IN_ZONE
                &&
                MapController.TestInGeozone(position, GeoZoneType.SUPPORTED, new Vec2().FromVector3(e.position.origin),
                    (e.gameObject.width + e.gameObject.height) * 0.5f <= 1.49f)
                == EGeozoneCheckResult.CENTER_IN_ZONE
                ) &&
                ((Vector3)Entity.position.temp).DistanceTo(e.position.temp) < 0.001f)
               buffer.Add(e);
        });

        if (buffer.Count == 0)
            return;
        
        if (buffer.Count > 1)
        {
            buffer.Sort((e1, e2) =>
            {
                Vector2 a = new Vector2(e1.position.origin.x, e1.position.origin.z);
                Vector2 b = new Vector2(e2.position.origin.x, e2.position.origin.z);

                return Vec2.DistanceSquared(a, new Vector2(
                    Entity.position.origin.x,
                    Entity.position.origin.z)).CompareTo(Vec2.DistanceSquared(b, new Vector2(
                                                     Entity.position.origin.x,
                                                     Entity.position.origin.z)));
            });
        }
        
        UnityEngine.Assertions.Assert.IsTrue(buffer.Count > 0);
        
        StartCoroutine(Utils.StartAfterOneFixedUpdate(() =>
        {
            if (buffer.Count > 0)
                buffer[0].energySphereRefiller.requests.Add(Entity);
        }));
    }

    public void UpdateRefiller(bool hasRefiller)
    {
        if (_view != null)
            _view.UpdateRefiller(hasRefiller);
    }
    
    public void BuildingProtoUpdated(int level)
    {
        if (_view != null)
        {
            _view.Upgraded(level);
        }
    }

    public void OnOreConverter(GameEntity entity, EngNotation notClampedProduction, EngNotation protoProduction,
        EngNotation production)
    {
        updateOreConverter();
    }

    public void OnShip(GameEntity entity, EngNotation production, int convertersCount)
    {
        updateShip();
    }
}
