/*
 * A building view that owns a pool of engineer astronauts and sends them to repair obstacles.
 * RequestRepair, called by the proxy, uses a free astronaut, creates one while there are fewer
 * astronauts than slots, or otherwise queues the obstacle. Each LateUpdate, TryToSendAstronaut
 * matches free astronauts to queued obstacles, preferring those within Reach. A sent astronaut
 * leaves _freeAstronauts and its target gets this view as engineer listener. When it lands,
 * AstronautReturned either frees it again or destroys it if it ended more than one unit from the
 * building. Any upgrade clears the queue and every target. DeinitFirstPass unsubscribes
 * everything, destroys the astronauts and destroys the upgrade listener entity.
 */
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
        
        // The lists are built before base.Init, but the listener entity only after it, because it
        // needs _game, which base.Init sets.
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
        
        // Both queued obstacles and entities with an astronaut on them stop having this view as
        // engineer listener before the lists are cleared.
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
        
        // This is the entity created in Init to receive upgrade events; it is destroyed together
        // with this view.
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
        Vector2 target2D = target.position;
        // repeats is at most 1, so the loop runs at most twice. A 2 by 2 building gives Min(1, 2)
        // = 1, so r is 1 and then 0, and two astronauts can go to the same target.
        var repeats = Mathf.Min(1, (int)Mathf.Sqrt(_data.size.x * _data.size.y));
        for (var r = repeats; r >= 0; --r)
        {
            var freeAstronaut = _freeAstronauts.FirstOrDefault();
            if (freeAstronaut != null)
            {
                var lm = freeAstronaut.GetComponent<LinearMoving>();
                if (lm != null)
                    lm.useFixedSpeed = true;
                SendAstronaut(entity, target);
                continue;
            }
            
            if (_astronauts.Count < slots.Count)
            {
                // Returning false makes the proxy forget the request, since no coroutine can start
                // on an inactive object.
                if (!gameObject.activeInHierarchy)
                    return false;
                
                var astronaut = CreateAstronaut();
                
                var lm = astronaut.GetComponent<LinearMoving>();
                if (lm != null)
                    lm.useFixedSpeed = true;

                SendAstronaut(entity, target);
                
                continue;
            }
            
            // Queueing replaces any entry at the same target position, so each spot is queued
            // once, and the request still counts as accepted.
            _obstaclesQueue = _obstaclesQueue.FindAll(e => e.position != target2D);
            _obstaclesQueue.Add(new ObstacleToRepair
                { entity = entity, position = target2D, obstacle = entity, transform = target });

            return true;
        }

        return true;
    }

    public void RequestRecall(GameEntity entity)
    {
        ReturnAstronaut(entity);
    }

    private FOView CreateAstronaut()
    {
        // Astronauts are siblings of the building, under its parent, so their local positions
        // share the space that SendAstronaut converts targets into.
        var astronaut = Instantiate(astronautViewPrefab, transform.parent, true);

        var energySprite = astronaut.GetComponentInChildren<AstronautEnergySpriteReplacement>();
        if (energySprite != null)
            energySprite.level = VisualUpgradeLevel;

        var astronautView = astronaut.GetComponent<AstronautEngineerView>();

        astronautView.linearMoving.useFixedSpeed = true;

        _astronauts.Add(astronautView);

        astronautView.Init(_data, VisualUpgradeLevel);
        // OnLanded is raised at the end of FlyBackwardRoutine.
        astronautView.OnLanded += AstronautReturned;
        // A new astronaut starts hidden and free, and SendAstronaut then takes the first free one.
        astronautView.gameObject.SetActive(false);
        _freeAstronauts.Add(astronautView);
        
        UpdateAstronautsCount(_astronauts.Count);

        return astronautView;
    }

    private bool IsGatesOpened(int leaving, int landing)
    {
        return true;
    }

    private void TryToSendAstronaut()
    {
        // count bounds the number of passes: one per free astronaut plus one per queued obstacle.
        int count = _freeAstronauts.Count + _obstaclesQueue.Count;

        int leaving = 0;
        int landing = 0;
        foreach (var a in _astronauts)
        {
            if (a.TargetEntity != null)
                leaving++;
        }

        foreach (var idle in _freeAstronauts)
        {
            if (idle.TargetEntity != null)
                landing++;
        }
        
        if (!IsGatesOpened(leaving, landing)) return;
        
        for (var i = 0; i < count; i++)
        {
            if (_freeAstronauts.FirstOrDefault() is { } freeAstronaut)
            {
                var lm = freeAstronaut.GetComponent<LinearMoving>();
                if (lm != null)
                    lm.enabled = true;
                // Find returns the earliest queued obstacle within Reach. A free astronaut with no
                // such obstacle ends the loop at the break below.
                var obs = _obstaclesQueue.Find((e) =>
                {
                    var distance = DistanceTo(e);
                    return distance <= Reach;
                });
                
                if (obs != null)
                {
                    _obstaclesQueue = _obstaclesQueue.FindAll(e => e != obs);
                    SendAstronaut(obs.entity, obs.transform);
                    continue;
                }

                break;
            }
            
            // At most one queued entry whose entity already has an engineer listener is dropped
            // per pass; SendAstronaut adds that listener when it sends someone.
            foreach (var p in _obstaclesQueue)
            {
                if (p.entity.hasEngineerListener)
                {
                    _obstaclesQueue = _obstaclesQueue.FindAll(e => e != p);
                    break;
                }
            }

            // FindLast prefers the most recently queued obstacle within Reach. Failing that, it
            // takes the latest one beyond Reach whose obstacle is still active.
            var nextRepair = _obstaclesQueue.FindLast(e =>
            {
                var distance = DistanceTo(e);

                return distance <= Reach;
            });
            
            if (nextRepair == null)
            {
                 nextRepair = _obstaclesQueue.FindLast(e =>
                    {
                        bool value = false;
                        var distance = DistanceTo(e);
                        
                        if (distance > Reach)
                        {
                            value = true;
                        }
                        
                        if (value)
                        {
                            if (!e.obstacle.hasObstacle || !e.obstacle.obstacle.isActive)
                            {
                                value = false;
                            }
                        }
                    
                        return value;
                    });
            }


            if (nextRepair == null) 
                continue;

            // The entry leaves the queue before sending, and SendAstronaut does nothing when no
            // astronaut is free.
            _obstaclesQueue = _obstaclesQueue.FindAll(e => e != nextRepair);
            
            // Unity's bool check skips a target whose transform has been destroyed.
            if(nextRepair.transform)
                SendAstronaut(nextRepair.obstacle, nextRepair.transform);
        }
    }

    private void SendAstronaut(GameEntity entity, Transform view)
    {
        if (_freeAstronauts.Count == 0)
            return;

        var astro = _freeAstronauts.First();
        _freeAstronauts.Remove(astro);
        entity.SubscribeEngineerListener(this);
        // An entity is recorded once, even when several astronauts are sent to it.
        if (!_subscribedEntities.Contains(entity))
            _subscribedEntities.Add(entity);

        // The target is converted into the parent's space. The astronaut aims half of
        // Settings.CELL_HEIGHT_UNITS above the target's local y.
        var localPosition = transform.parent.InverseTransformPoint(view.position);
        
        astro.SendToRepair(GetAstronautPosition(astro), new Vector3(localPosition.x,
                localPosition.y + Settings.CELL_HEIGHT_UNITS / 2f,
                localPosition.z), entity);
    }
    
    
    private Vector3 GetAstronautPosition(AstronautEngineerView astro)
    {
        // The cast to Vector2 drops z, so the flight starts at the building's local x and y with z
        // at 0.
        var from = (Vector2)transform.localPosition;

        return from;
    }

    private void ReturnAstronaut(GameEntity entity)
    {
        // Queued requests for the entity are dropped even when no astronaut is on it.
        _obstaclesQueue = _obstaclesQueue.FindAll(e => e.entity != entity);
        
        var astronaut = _astronauts.Find(e => e.TargetEntity == entity);
        if (astronaut == null)
        {
            // With no astronaut on that target, the subscription is left as it is.
            Debug.Log($"recall impossible");
            return;
        }
        
        // The astronaut flies back from where it is now, mid-flight or at the obstacle.
        astronaut.ReturnToBase(astronaut.transform.localPosition);

        Unsubscribe(entity);
        _subscribedEntities.Remove(entity);
    }
    
    private void OnAstronautLanded(FOView landed)
    {
        Unsubscribe(landed.GetComponent<AstronautEngineerView>().TargetEntity);
        _subscribedEntities.Remove(landed.GetComponent<AstronautEngineerView>().TargetEntity);
    }
    
    private void AstronautReturned(FOView returned)
    {
        // from takes the building's local x plus 0.5 and, as its y, the local z plus 0.5.
        var from = new Vector3(transform.localPosition.x + 0.5f, transform.localPosition.z + 0.5f);

        var astronaut = returned as AstronautEngineerView;

        var length = (returned.object2D.position - from).magnitude;

        // An astronaut more than 1 unit from that point leaves the pool for good. Otherwise it is
        // hidden, its target is cleared, it is freed, and a new dispatch is tried at once.
        if (length > 1)
        {
            _astronauts.Remove(astronaut);
            
            Destroy(returned.gameObject);
        }
        else
        {
            returned.gameObject.SetActive(false);

            returned.GetComponent<AstronautEngineerView>().TargetEntity = null;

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
        // Upgrade events for entities without an upgrade component are ignored.
        if (!entity.hasUpgrade)
        {
            return;
        }
        
        // Every queued obstacle, and then every subscribed entity, loses this view as engineer
        // listener, so pending repairs are dropped. Astronauts in flight keep flying but lose
        // their target.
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
        // Those at rest, at the building or hidden at an obstacle, are free for the next repair.
        _freeAstronauts.AddRange(_astronauts.Where(a => !a.gameObject.activeSelf));
    }

    private void UpdateAstronautsCount(int count)
    {
        // astr_count gives the building's animator the total number of astronauts, free or away.
        if (animator != null)
            animator.SetInteger("astr_count", count);
    }

    /// <summary>How far, in cells, the obstacle stands from the building.</summary>
    private float DistanceTo(ObstacleToRepair e)
    {
        // Missing obstacles or positions give MaxValue, which never counts as within Reach.
        if (e.obstacle == null || !e.obstacle.hasPosition || _entity == null || !_entity.hasPosition)
            return float.MaxValue;
        return (e.obstacle.position.value - _entity.position.value).magnitude;
    }

    /// <summary>How far, in cells, the astronauts fly from their building.</summary>
    private float Reach => Settings.SEARCHING_RADIUS;

    private void LateUpdate()
    {
        // Dispatch is retried every frame, after Update, so queued obstacles are picked up as
        // astronauts free up.
        TryToSendAstronaut();
    }
}
