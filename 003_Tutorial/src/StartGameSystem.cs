using Entitas;

public sealed class StartGameSystem : IInitializeSystem {

    private readonly Contexts _contexts;
    private PlayerSave _save;

    public StartGameSystem(Contexts contexts, PlayerSave save)
    {
        _contexts = contexts;
        _save = save;
    }

    /// <summary>
    /// A saved game starts with what the stations made while the player was away: the profit of that time, and the
    /// request to make up for it (FastCalculate), which the map state answers.
    /// </summary>
    public void Initialize()
    {
        if (_save.IsNewGame() || _save.economic.IsNewGame()) return;

        var away = _save.economic.GetSpentTime();
        if (away.TotalSeconds <= 0) return;

        var economic = _contexts.economic;
        var seconds = away.TotalSeconds;
        economic.CreateEntity().AddStartGame(economic.moneyStats.production * seconds, economic.scienceStats.production * seconds,
            economic.energyStats.production * seconds, away.Ticks);
        economic.SetFastCalculate(away, economic.moneyStats.production, economic.scienceStats.production);
    }
}
