/*
 * Holds the services shared by a level's systems. Init must run first: it stores the level,
 * creates and initialises EntityService, and then builds EconomicService on top of it.
 */
using UnityEngine;

public class Services
{ 
    public EntityService entity;
    public EconomicService economic;
    public LevelData level;
    public PlayerSave save;
    
    public void Init(Contexts contexts, StaticDatabase db, LevelData level)
    {
        this.level = level;

        entity = new EntityService();
        entity.Init(contexts, db, level);
        economic = new EconomicService(contexts, entity, db);
    }

    public void Deinit()
    {
    }
}
