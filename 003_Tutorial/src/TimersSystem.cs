using Entitas;

public class TimersSystem : IExecuteSystem, ICleanupSystem {

    private GameContext _gameContext;
    private EconomicContext _economicContext;

    private IGroup<GameEntity> _timers;
    private IGroup<GameEntity> _stopped;
    private IGroup<EconomicEntity> _timersEconomic;
    private IGroup<EconomicEntity> _stoppedEconomic;
    private EconomicService _economicService;

    public void Execute()
    {
    }

    public void Cleanup()
    {
    }
}
