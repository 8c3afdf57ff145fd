using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class EngineerBuildingView : BuildingView, IAnyUpgradeListener
{
    public AstronautEngineerView astronautViewPrefab;
    public List<Vector2> slots;

    public Animator animator;
    
    private Coroutine _animateRoutine;
    
    private List<AstronautEngineerView> _astronauts;
    private List<AstronautEngineerView> _freeAstronauts;

    private List<GameEntity> _subscribedEntities;

    private List<ObstacleToRepair> _obstaclesQueue;
    private List<GameEntity> _delayedUnsubscribe;

    private GameEntity _listener;

    public override void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts,
        BuildingData data, GameEntity entity)
    {
        _astronauts = new List<AstronautEngineerView>();
        _freeAstronauts = new List<AstronautEngineerView>();
        _subscribedEntities = new List<GameEntity>();

        _obstaclesQueue = new List<ObstacleToRepair>();
        _delayedUnsubscribe = new List<GameEntity>();
        
        base.Init(logic, mapView, contexts, data, entity);

        _listener = _game.CreateEntity();
        _listener.AddAnyUpgradeListener(this);
    }

    public override void DeinitFirstPass()
    {
        if (!gameObject.activeInHierarchy)
        {
            StopCoroutine(_animateRoutine);
        }
        
        _obstaclesQueue.ForEach(o =>
        {
            Unsubscribe(o.obstacle);
        });
        
        _subscribedEntities.ForEach(e =>
        {
            Unsubscribe(e);
        });
        
        _astronauts.ForEach(a => Destroy(a.gameObject));
        
        _astronauts.Clear();
        _freeAstronauts.Clear();
        _subscribedEntities.Clear();
        
        _obstaclesQueue.Clear();
        _delayedUnsubscribe.Clear();
        
        _listener.Destroy();
        _listener = null;
        
        base.DeinitFirstPass();
    }

    private void Unsubscribe(GameEntity entity)
    {
        entity.UnsubscribeEngineerListener(this);
    }

    public override void DeinitSecondPass()
    {
        base.DeinitSecondPass();
    }

    public bool RequestRepair(GameEntity entity, Transform target)
    {
        var target2D = new Vec2().FromVector3(target.position);
        var repeats = Mathf.Min(1, (int)Mathf.Sqrt(_entity.size.value));
        for (var r = repeats; r >= 0; --r)
        {
            var fe = _freeAstronauts.FirstOrDefault();
            if (fe != null)
            {
                var lm = fe.GetComponent<LinearMoving>();
                if (lm != null)
                    lm.useFixedSpeed = true;
                SendAstronaut(entity, target);
                continue;
            }
            
            if (_astronauts.Count < slots.Count)
            {
                if ((bool)ModelUtils.FindCachedOperationViews(_entity, 0, 1).FirstOrDefault()?.IsHidden())
                    return false;
                
                var astronaut = CreateAstronaut();
                
                var lm = astronaut.GetComponent<LinearMoving>();
                if (lm != null)
                    lm.useFixedSpeed = true;

                SendAstronaut(entity, target);
                
                continue;
            }
            
            _obstaclesQueue = _obstaclesQueue.FindAll(e => e.position != target2D);
            _obstaclesQueue.Add(new ObstacleToRepair
                { entity = entity, position = target2D, obstacle = target.GetComponent<BuildingViewProxy>().Entity });

            return true;
        }

        return true;
    }

    public void RequestRecall(GameEntity entity)
    {
    }

    private FOView CreateAstronaut()
    {
        var astronaut = Instantiate(astronautViewPrefab, transform.parent, true);

        astronaut.transform.GetChild(0).GetComponent<AstronautEnergySpriteReplacement>().level =
            _data.visualUpgradeLevel;

        var get = astronaut.GetComponent<AstronautEngineerView>();

        get.linearMoving.useFixedSpeed = true;

        _astronauts.Add(get);

        get.gameObject.AddComponent<EntityStash>().linkedEntity = _entity;
        
        UpdateAstronautsCount(_astronauts.Count);

        return get;
    }

    private bool IsGatesOpened(int leaving, int landing)
    {
        return true;
    }

    private void TryToSendAstronaut()
    {
        int count = _freeAstronauts.Count + _obstaclesQueue.Count;

        int leaving = 0;
        int landing = 0;
        foreach (var a in _astronauts)
        {
            if (a.TargetEntity != null)
                leaving++;
        }

        foreach (var a2 in _freeAstronauts)
        {
            if (a2.TargetEntity != null)
                landing++;
        }
        
        if (!IsGatesOpened(leaving, landing)) return;
        
        for (var i = 0; i < count; i++)
        {
            if (_freeAstronauts.FirstOrDefault() is { } fe)
            {
                var lm = fe.GetComponent<LinearMoving>();
                if (lm != null)
                    lm.enabled = true;
                var obs = _obstaclesQueue.Find((e) =>
                {
                    var icable = e.obstacle.position.temp.DistanceTo(_entity.position.temp) -
                                 e.obstacle.gameObject.width * 0.5f - e.obstacle.gameObject.height * 0.5f -
                                 _entity.gameObject.width * 0.5f - _entity.gameObject.height * 0.5f;
                    return icable <= _entity.proximity.value;
                });
                
                if (obs != null)
                {
                    _obstaclesQueue = _obstaclesQueue.FindAll(e => e != obs);
                    SendAstronaut(obs.entity, obs.obstacle.viewObject.transform);
                    continue;
                }

                break;
            }
            
            foreach (var p in _obstaclesQueue)
            {
                if (p.entity.hasEngineerListener)
                {
                    _obstaclesQueue = _obstaclesQueue.FindAll(e => e != p);
                    break;
                }
            }

            var findLast = _obstaclesQueue.FindLast(e =>
            {
                var icable = e.obstacle.position.temp.DistanceTo(_entity.position.temp)
                             - e.obstacle.gameObject.width * 0.5f - e.obstacle.gameObject.height * 0.5f
                             - _entity.gameObject.width * 0.5f - _entity.gameObject.height * 0.5f;

                return icable <= _entity.proximity.value;
            });
            
            if (findLast == null)
            {
                 findLast = _obstaclesQueue.FindLast(e =>
                    {
                        bool value = false;
                        var icable = e.obstacle.position.temp.DistanceTo(_entity.position.temp) -
                                     e.obstacle.gameObject.width * 0.5f - e.obstacle.gameObject.height * 0.5f -
                                     _entity.gameObject.width * 0.5f - _entity.gameObject.height * 0.5f;
                        
                        if (icable > _entity.proximity.value)
                        {
                            value = true;
                        }
                        
                        if (value == true)
                        {
                            if (!e.obstacle.isRepairOperation)
                            {
                                value = false;
                            }
                        }
                    
                        return value;
                    });
            }


            if (findLast == null) 
                continue;

            _obstaclesQueue = _obstaclesQueue.FindAll(e => e != findLast);
            
            var farView = ModelUtils.FindCachedOperationViews(findLast.obstacle, "repair", "fly_L5_Panel_Left").FirstOrDefault();
            var closeView = ModelUtils.FindCachedOperationViews(findLast.obstacle, "repair", "fly_L5_Panel_Left").FirstOrDefault();
            
            if(farView)
                SendAstronaut(findLast.obstacle, closeView ? closeView.transform : farView.transform);
        }
    }

    private void SendAstronaut(GameEntity entity, Transform view)
    {
        if (_freeAstronauts.Count == 0)
            return;

        var astro = _freeAstronauts.First();
        _freeAstronauts.Remove(astro);

        var localPosition = view.localPosition;
        
        astro.SendToRepair(GetAstronautPosition(astro), new Vector3(localPosition.x,
                localPosition.y + 0.5f,
                localPosition.z), entity);
    }
    
    
    private Vector3 GetAstronautPosition(AstronautEngineerView astro)
    {
        var from = new Vector2(transform.localPosition.x + 0.5f, transform.localPosition.z + 0.5f);

        return from;
    }

    private void ReturnAstronaut(GameEntity entity)
    {
        _obstaclesQueue = _obstaclesQueue.FindAll(e => e.entity != entity);
        
        var astronaut = _astronauts.Find(e => e.TargetEntity == entity);
        if (astronaut == null)
        {
            Debug.Log($"recall impossible");
            return;
        }
        
        astronaut.ReturnToBase(GetAstronautPosition(astronaut));

        Unsubscribe(entity);
        _subscribedEntities.Remove(entity);
    }
    
    private void OnAstronautLanded(FOView ship)
    {
        Unsubscribe(ship.GetComponent<AstronautEngineerView>().TargetEntity);
        _subscribedEntities.Remove(ship.GetComponent<AstronautEngineerView>().TargetEntity);
    }
    
    private void AstronautReturned(FOView obj)
    {
        var from = new Vector3(transform.localPosition.x + 0.5f, transform.localPosition.z + 0.5f);

        var astronaut = obj as AstronautEngineerView;

        var length = (obj.object2D.position - from).magnitude;

        if (length > 1)
        {
            _astronauts.Remove(astronaut);
            
            Destroy(obj.gameObject);
        }
        else
        {
            obj.gameObject.SetActive(false);

            obj.GetComponent<AstronautEngineerView>().TargetEntity = null;

            _freeAstronauts.Add(astronaut);

            TryToSendAstronaut();
        }
        
        UpdateAstronautsCount(_astronauts.Count);
    }

    private AstronautEngineerView AstronautLeaving()
    {
        var astronaut = _astronauts.First(e => e.TargetEntity == null);

        _freeAstronauts.Add(astronaut);
        _astronauts.Remove(astronaut);

        return astronaut;
    }

    public void OnAnyUpgrade(GameEntity entity, string id, int level)
    {
        if (entity.planet.planetId != _entity.planet.planetId)
        {
            return;
        }
        
        _obstaclesQueue.ForEach(e =>
        {
            e.obstacle.RemoveEngineerListener(this);
        });
        _obstaclesQueue.Clear();

        TryToSendAstronaut();
        
        _subscribedEntities.ForEach(e => e.RemoveEngineerListener(this));
        
        foreach (var a in _astronauts)
        {
            a.TargetEntity = null;
        }
        _freeAstronauts.Clear();
    }

    private void UpdateAstronautsCount(int count)
    {
        animator.SetInteger("astr_count", count);
    }

    private void LateUpdate()
    {
        TryToSendAstronaut();
    }
}
