using Entitas;
using UnityEngine;

/// <summary>
/// Each tick the balances grow by the production per second: money (and the most money ever held), science, and
/// energy up to the energy store, where it overflows.
/// </summary>
public class CalculateBalanceSystem : IExecuteSystem
{
    Contexts _contexts;

    public CalculateBalanceSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Execute()
    {
        var economic = _contexts.economic;
        float seconds = Time.deltaTime;

        var money = economic.money.value + economic.moneyStats.production * seconds;
        economic.ReplaceMoney(money, EngNotation.Max(money, economic.money.maxValue));
        economic.ReplaceScience(economic.science.value + economic.scienceStats.production * seconds);

        var energy = economic.energy.value + economic.energyStats.production * seconds;
        var store = economic.energyStats.maxStore;
        economic.ReplaceEnergy(EngNotation.Min(energy, store), energy >= store);
    }
}
