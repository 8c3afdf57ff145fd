using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class PlayerRemoveObstacleSystem : PlayerInputSystem
{
    private EntityService _entityService;
    private IGroup<GameEntity> _events;

    public PlayerRemoveObstacleSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _entityService = services.entity;
        _events = contexts.game.GetGroup(GameMatcher.EngineerSentEvent);
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputRemoveObstacle.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputRemoveObstacle;
    }

    /// <summary>
    /// Works on the active obstacle at the position as the player asked: for free, an engineer goes to take it down
    /// hit by hit; paid, a tool takes one hit; an ad, or removing them all, takes it down at once. An obstacle that an
    /// engineer works on already, or one with no engineer free and no tool to pay with, stays as it is.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var request = e.inputRemoveObstacle;
            var obstacle = _contexts.game.GetEntitiesWithPosition(request.pos).FirstOrDefault(o => o.hasObstacle && o.obstacle.isActive);
            if (obstacle == null || obstacle.hasTimer) continue;

            var inventory = economic.playerInventory;
            if (request.type == RemoveObstacleType.Free && _entityService.HasEngineers())
            {
                _entityService.SendEngineer(obstacle, Settings.ObstacleRemoveTimeTicks() / Settings.OBSTACLE_HP);
                obstacle.ReplaceEngineerSentEvent(obstacle, true);
            }
            else if (request.type == RemoveObstacleType.Paid && inventory.forestTools > 0)
            {
                economic.ReplacePlayerInventory(inventory.forestTools - 1, inventory.boughtSkins, inventory.allObstaclesRemoved);
                DamageObstacle(obstacle, false);
            }
            else if (request.type == RemoveObstacleType.Ad || request.type == RemoveObstacleType.RemoveAll)
            {
                DamageObstacle(obstacle, true);
            }
            else
            {
                Debug.Log($"Nothing to remove the obstacle at {request.pos} with");
            }
        }
    }
    
    private void DamageObstacle(GameEntity obstacleEntity, bool destroy)
    {
        _entityService.DamageObstacle(obstacleEntity, destroy);
    }

    /// <summary>The news of the engineers sent and come back has reached its listeners.</summary>
    public override void Cleanup()
    {
        foreach (var e in _events.GetEntities()) e.RemoveEngineerSentEvent();
    }
}
