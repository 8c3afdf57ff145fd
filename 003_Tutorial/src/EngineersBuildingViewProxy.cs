/*
 * A proxy for an engineers' building that remembers which obstacles engineers were sent to, keyed
 * by entity with each target's transform. TryToSendEngineer records a target that has no engineer
 * listener yet and asks the view to repair it. Each ModelChanged asks again for every remembered
 * target and forgets those whose transform is gone, whose obstacle is missing or at 0 hp or below,
 * or that the view refused. TryToRecallEngineer forgets the target and has the view call its
 * astronaut back.
 */
using System.Collections.Generic;
using UnityEngine;

public class EngineersBuildingViewProxy : BuildingViewProxy
{
    private Dictionary<GameEntity, Transform> _sentEngineers;

    public override void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts, BuildingData data,
        GameEntity entity)
    {
        _sentEngineers = new Dictionary<GameEntity, Transform>();
        
        base.Init(logic, mapView, contexts, data, entity);
    }
    
    protected override void ModelChanged()
    {
        base.ModelChanged();

        var view = _view as EngineerBuildingView;
        if (view == null)
        {
            return;
        }
        List<GameEntity> toRemove = new List<GameEntity>();
        
        foreach (var pair in _sentEngineers)
        {
            if (pair.Value == null || !pair.Key.hasObstacle || pair.Key.obstacle.hp <= 0)
            {
                toRemove.Add(pair.Key);
                continue;
            }

            var accepted = view.RequestRepair(pair.Key, pair.Value.transform);
            
            if (!accepted)
            {
                toRemove.Add(pair.Key);
            }
        }
        foreach (var key in toRemove)
        {
            _sentEngineers.Remove(key);
        }
    }

    public void TryToSendEngineer(GameEntity target, Transform pos)
    {
        // A target that already has an engineer listener is skipped, so it is neither recorded nor
        // requested.
        if(target.hasEngineerListener) 
            return;
        
        // The target is recorded even without a loaded view, so the next ModelChanged can ask for
        // it.
        _sentEngineers[target] = pos;

        var view = _view as EngineerBuildingView;
        if (view != null)
            view.RequestRepair(target, pos);
    }
    
    public void TryToRecallEngineer(GameEntity target)
    {
        if(!_sentEngineers.ContainsKey(target)) return;
        
        _sentEngineers.Remove(target);
        
        var view = _view as EngineerBuildingView;
        if (view != null)
            view.RequestRecall(target);
    }

    public override void Deinit(bool animated = false)
    {
        // Deinit forgets every target by replacing the dictionary.
        _sentEngineers = new Dictionary<GameEntity, Transform>();
        
        base.Deinit();
    }
}
