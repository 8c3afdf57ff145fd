using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerSellEnergySystem : PlayerInputSystem, ICleanupSystem
{
    private IGroup<GameEntity> _events;

    public PlayerSellEnergySystem(Contexts contexts, Services services) : base(contexts)
    {
        _events = contexts.game.GetGroup(GameMatcher.SellEnergyEvent);
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputSell.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.isInputSell;
    }

    /// <summary>
    /// Sells all the stored energy, a unit of money for each unit of energy, and tells the listeners of the sale. With
    /// no energy stored, nothing is sold.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var energy = economic.energy.value;
            if (energy <= EngNotation.zero) continue;

            var money = economic.money.value + energy;
            economic.ReplaceMoney(money, EngNotation.Max(money, economic.money.maxValue));
            economic.ReplaceEnergy(EngNotation.zero, false);
            _contexts.game.CreateEntity().AddSellEnergyEvent(energy);
            Debug.Log($"Sold {energy} energy");
        }
    }
    
    /// <summary>The news of the sale has reached its listeners.</summary>
    public override void Cleanup()
    {
        foreach (var e in _events.GetEntities()) e.Destroy();
    }
}
