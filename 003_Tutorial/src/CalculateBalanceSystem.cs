using Entitas;

public class CalculateBalanceSystem : IExecuteSystem
{
    Contexts _contexts;

    public void Execute()
    {
        _contexts.balance.ascendPowerSpeed.value = _contexts.balance.curvesSpeed.value;
    }
}
