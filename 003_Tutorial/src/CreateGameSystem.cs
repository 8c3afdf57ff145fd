using UnityEngine;
using Entitas;

public class CreateGameSystem : IInitializeSystem, ITearDownSystem
{
    Contexts _contexts;
    EntityService _entityService;
    EconomicService _economicService;
    StaticDatabase _db;
    private PlayerSave _save;
    
    public void Initialize()
    {
    }

    private void CreateBuilding(BuildingPackSave buildingPackSave, GameContext gameContext)
    {
    }

    public void TearDown()
    {
    }
}
