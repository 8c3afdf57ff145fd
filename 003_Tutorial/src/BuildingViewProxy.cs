/*
 * Stands on the map for one building entity and owns that building's view, which it loads
 * asynchronously. Init subscribes to the entity, creates the status signs, and starts
 * AsyncUtils.InstantiatePrefab with the data's prefab for the current visual level. SetPrefab,
 * given a loaded prefab, instantiates the view as a child and initialises it with the proxy's own
 * arguments. Activity, ship and ore converter events all lead to setState, which switches the
 * signs to match. When the building's proto reaches a visual level with a different prefab, the
 * old view is torn down and the new prefab is loaded. Deinit stops any pending load, unsubscribes
 * from the entity and destroys the view.
 */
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
                
        // Deinit calls Unsubscribe on the same entity, so each Init must be paired with a Deinit.
        entity.Subscribe(this);

        // The signs over the building: asleep, sparks (working), lightning (off) and exclamation (short of ore).
        animatorZzz = Sign(Global.instance.buildingStatusZzzPrefab, "BuildingStatusZzz");
        stateSparks = Sign(Global.instance.buildingStatusSparksPrefab, "BuildingStatusSparks");
        stateLightning = Sign(Global.instance.buildingStatusLightningPrefab, "BuildingStatusLightning");
        stateExclamation = Sign(Global.instance.buildingStatusExclPrefab, "BuildingStatusExcl");
        // An entity that is already inactive at Init shows the lightning sign right away.
        if (entity.hasActive && !entity.active.value)
            OnActive(entity, false);

        // The level used is remembered, so BuildingProtoUpdated can skip a level the view already
        // shows.
        var asset = _data != null ? _data.getPrefab(VisualUpgradeLevel) : null;
        _visualUpgradeLevel = VisualUpgradeLevel;
            
        _viewPrefabAsset = asset;
        // StartCoroutine needs an active and enabled object; otherwise no view is loaded here.
        if (_viewPrefabAsset != null && isActiveAndEnabled)
            _loadPrefabRoutine = StartCoroutine(AsyncUtils.InstantiatePrefab(_viewPrefabAsset, this));
    }

    public void setState(BuildingState state)
    {
        // An equal state returns early, leaving the signs and the Zzz animator untouched.
        if (state != _state)
        {
            _state = state;
            if (state == BuildingState.Zzz)
            {
                if (animatorZzz != null) animatorZzz.SetBool("active", true);
                if (stateLightning != null) stateLightning.SetActive(false);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateExclamation != null) stateExclamation.SetActive(false);
            }
            else if (state == BuildingState.Lightning)
            {
                if (animatorZzz != null) animatorZzz.SetBool("active", false);
                if (stateLightning != null) stateLightning.SetActive(true);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateExclamation != null) stateExclamation.SetActive(false);
            }
            else if(state == BuildingState.Exclamation)
            {
                // Exclamation also sets the Zzz animator active, so both show at once.
                if (animatorZzz != null) animatorZzz.SetBool("active", true);
                if (stateExclamation != null) stateExclamation.SetActive(true);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateLightning != null) stateLightning.SetActive(false);
            }
            else if (state == BuildingState.Ok)
            {
                // Ok hides every sign and stops the Zzz animator.
                if (animatorZzz != null) animatorZzz.SetBool("active", false);
                if (stateLightning != null) stateLightning.SetActive(false);
                if (stateSparks != null) stateSparks.SetActive(false);
                if (stateExclamation != null) stateExclamation.SetActive(false);
            }
            else if(state == BuildingState.Sparks)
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
        // The load has delivered its result, so its handle is cleared before anything else.
        _loadPrefabRoutine = null;
        if (prefab is BuildingView)
        {
            // A view that already exists is kept and only refreshed through ModelChanged; the
            // prefab passed in is not instantiated.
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
            
            // The view gets the same logic, map, contexts, data and entity that the proxy was
            // given.
            _view.Init(_logic, _mapView, _contexts, _data, Entity);
        }
    }
    
    public virtual void Deinit(bool animated = false)
    {
        // Stopping the pending load first ends the instantiation coroutine before the entity and
        // view are released.
        if (_loadPrefabRoutine != null)
        {
            StopCoroutine(_loadPrefabRoutine);
            _loadPrefabRoutine = null;
        }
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
            // animatorZzz is a component, so its GameObject is the one hidden.
            if (animatorZzz != null) animatorZzz.gameObject.SetActive(false);
            if (stateSparks != null) stateSparks.SetActive(false);
            if (stateLightning != null) stateLightning.SetActive(false);
            if (stateExclamation != null) stateExclamation.SetActive(false);
            // The view's first pass runs before its object is destroyed and the reference cleared.
            Destroy(_view.gameObject);
            _view = null;
            return;
        }
    }

    protected virtual void ModelChanged()
    {
        // A ship's state takes priority over an ore converter's. The view is refreshed either way,
        // including for buildings that are neither.
        if (Entity != null && Entity.hasShip)
        {
            this.updateShip();
        }
        else if (Entity != null && Entity.hasOreConverter)
        {
            this.updateOreConverter();
        }
        if (_view != null)
        {
            _view.ModelChanged();
        }
    }

    private void updateShip()
    {
        // Checks run in order: inactive gives Lightning, production above 0 gives Sparks, no
        // converters gives Lightning, and anything else gives Zzz. For example, production 0 with
        // 2 converters gives Zzz.
        if (Entity.hasActive && !Entity.active.value)
        {
            this.setState(BuildingState.Lightning);
            return;
        }
        if (Entity.ship.production > 0.0)
        {
            this.setState(BuildingState.Sparks);
            return;
        }
        if (Entity.ship.convertersCount == 0)
        {
            this.setState(BuildingState.Lightning);
            return;
        }
        this.setState(BuildingState.Zzz);
    }

    private void updateOreConverter()
    {
        // Checks run in order: production at or below 0 gives Zzz, protoProduction at or below 0
        // gives Lightning, production below notClampedProduction gives Exclamation, and anything
        // else gives Sparks. For example, production 5 against an unclamped 8 gives Exclamation.
        if (Entity.oreConverter.production <= 0.0)
        {
            setState(BuildingState.Zzz);
            return;
        }
        if (Entity.oreConverter.protoProduction <= 0.0)
        {
            setState(BuildingState.Lightning);
            return;
        }
        if (Entity.oreConverter.production < Entity.oreConverter.notClampedProduction)
        {
            setState(BuildingState.Exclamation);
            return;
        }
        setState(BuildingState.Sparks);
    }
    
    public void OnActive(GameEntity entity, bool value)
    {
        // A stopped building shows it is off; a working one shows what its kind tells.
        setState(value ? BuildingState.Ok : BuildingState.Lightning);
        // For a ship or ore converter, ModelChanged then replaces Ok with the state its figures
        // call for.
        if (value)
            ModelChanged();
    }

    private UnityEngine.AddressableAssets.AssetReference _viewPrefabAsset;
    /// <summary>
    /// Starts at −1 so it matches no real level until Init sets it.
    /// </summary>
    private int _visualUpgradeLevel = -1;
    private bool _hasRefiller = false;
    private List<GameEntity> buffer;

    public void UpdateRefiller(bool hasRefiller)
    {
        // Without a loaded view the refiller change is dropped, not kept for later.
        if (_view != null)
            _view.UpdateRefiller(hasRefiller);
    }
    
    public void BuildingProtoUpdated(int level)
    {
        // The view is told of every upgrade, even one that keeps its prefab.
        if (_view != null)
        {
            _view.Upgraded(level);
        }

        // The prefab is replaced only when the level changes and getPrefab gives a different asset
        // that is not null. For example, levels 1 and 2 sharing one asset keep the same view.
        if (_data == null || level == _visualUpgradeLevel)
            return;
        _visualUpgradeLevel = level;
        var asset = _data.getPrefab(level);
        if (asset == _viewPrefabAsset || asset == null)
            return;
        // The new level looks different: the view is replaced by the one of the new level.
        DeinitInternal();
        _viewPrefabAsset = asset;
        // As in Init, nothing loads while the object is inactive, so the building is left without
        // a view until SetPrefab is called.
        if (isActiveAndEnabled)
            _loadPrefabRoutine = StartCoroutine(AsyncUtils.InstantiatePrefab(_viewPrefabAsset, this));
    }

    public void OnOreConverter(GameEntity entity, EngNotation notClampedProduction, EngNotation protoProduction,
        EngNotation production)
    {
        // The event's figures are ignored; the state is recomputed from the entity's component.
        updateOreConverter();
    }

    public void OnShip(GameEntity entity, EngNotation production, int convertersCount)
    {
        updateShip();
    }

    /// <summary>A sign over the building, from the scene's prefab (a placeholder from Resources when unset); a sign object is hidden at first.</summary>
    private T Sign<T>(T prefab, string name) where T : UnityEngine.Object
    {
        // A missing scene prefab falls back to Resources.Load with the given name.
        T sign = Instantiate(prefab != null ? prefab : Resources.Load<T>(name), transform);
        (sign as GameObject)?.SetActive(false);
        return sign;
    }

    /// <summary>The bar over the building (offices' production, batteries' charge), when its prefab has one.</summary>
    public ShipBar bar;

    /// <summary>The building's name in the buildings database, as its entity's building id names it.</summary>
    public string id => _data != null ? _data.name : null;

    public GameEntity entity => Entity;

    /// <summary>
    /// Without data, the type is the enum's default value.
    /// </summary>
    public BuildingType Type => _data != null ? _data.type : default(BuildingType);

    /// <summary>The visual level of the building's kind, as its proto entity tells.</summary>
    protected int VisualUpgradeLevel
    {
        get
        {
            if (_contexts == null || _data == null)
                return 0;
            // Returns the first matching proto's level; it is 0 before Init, without data, or with
            // no match.
            foreach (GameEntity proto in _contexts.game.GetEntitiesWithBuildingProto(_data.name))
                return proto.buildingProto.visualUpgradeLevel;
            return 0;
        }
    }

    /// <summary>
    /// bar is returned only for offices; every other type gets null.
    /// </summary>
    public ShipBar asOffice() => Type == BuildingType.Office ? bar : null;

    /// <summary>
    /// bar is returned only for batteries; every other type gets null.
    /// </summary>
    public ShipBar asTower() => Type == BuildingType.Battery ? bar : null;

    /// <summary>
    /// This is null unless the proxy is the engineers' subclass.
    /// </summary>
    public EngineersBuildingViewProxy asEngineer() => this as EngineersBuildingViewProxy;

    /// <summary>The refiller's view, whose astronauts fly to refill ships.</summary>
    public RefillerBuildingView specialist => _view as RefillerBuildingView;

    public BuildingView view => _view;

    /// <summary>Shows a ship's fuel, from 0 (empty) to 1 (full).</summary>
    public void SetFuel(float value)
    {
        // Only a ship view that has a fuel bar shows the value; otherwise the call is ignored.
        var ship = _view as ShipBuildingView;
        if (ship != null && ship.fuelBar != null)
            ship.fuelBar.UpdateValue(value);
    }

    /// <summary>Plays the building's destruction; its effect outlives the building.</summary>
    public void PlayDetroyFx()
    {
        // A null callback means nothing runs when the effect ends.
        if (_view != null)
            _view.AnimateDestroy(null);
    }

    /// <summary>Stops following the building and removes it from the map.</summary>
    public void Destroy()
    {
        Deinit();
        // This call with an argument is Unity's Object.Destroy, not this method; Deinit runs
        // first, so the subscription and the view are released before the object goes.
        Destroy(gameObject);
    }
}
