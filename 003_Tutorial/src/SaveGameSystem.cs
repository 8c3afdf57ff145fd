using System.Collections.Generic;
using Entitas;

public sealed class SaveGameSystem : ReactiveSystem<GameEntity>, ICleanupSystem {

    private readonly Contexts _contexts;
    private StaticDatabase _db;
    private IGroup<GameEntity> _saveGames;
    private PlayerSave _save;

    public SaveGameSystem(Contexts contexts, PlayerSave save) : base(contexts.game)
    {
        _contexts = contexts;
        _save = save;
        _saveGames = contexts.game.GetGroup(GameMatcher.SaveGame);
    }

    /// <summary>The game is saved on its events: buildings built or erased, stations, upgrades and researches bought, obstacles worked on, tutorial stages.</summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Building.Added(), new TriggerOnEvent<GameEntity>(GameMatcher.Building, GroupEvent.Removed),
            GameMatcher.Station.Added(), GameMatcher.Upgrade.Added(), GameMatcher.Research.Added(), GameMatcher.Obstacle.Added(), GameMatcher.Tutorial.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    /// <summary>Writes the world into the save once, however many events came in this tick, and tells the listeners.</summary>
    protected override void Execute(List<GameEntity> entities) 
    {
        SaveGameService.Save(_contexts, _save);
        _contexts.game.CreateEntity().AddSaveGame(_save);
    }

    /// <summary>The news of the save has reached its listeners.</summary>
    public void Cleanup()
    {
        foreach (var e in _saveGames.GetEntities()) e.Destroy();
    }
}
