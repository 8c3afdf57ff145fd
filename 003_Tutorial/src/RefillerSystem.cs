using System.Collections.Generic;
using Entitas;
using UnityEngine.Assertions;

public class RefillerSystem : IExecuteSystem {

    private GameContext _gameContext;
    private EconomicContext _economicContext;
    private EconomicService _economicService;
    private EntityService _entityService;
    private StaticDatabase _db;

    private List<GameEntity> _refilledBuildings;
    private List<GameEntity> _buffer;

    public void Execute()
    {
    }
}
