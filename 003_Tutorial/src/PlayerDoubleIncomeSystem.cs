/*
 * Pays an income a second time on request. For each executing InputDoubleIncome entity, the money
 * and science amounts it carries go to AddIncome and are then logged.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerDoubleIncomeSystem : PlayerInputSystem
{
    private EconomicService _economicService;

    public PlayerDoubleIncomeSystem(Contexts contexts, Services services) : base(contexts)
    {
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputDoubleIncome.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>An income made is paid once more: the player gets its money and science again.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            // The amounts come from the request, not from current production, so a request with
            // zeros adds nothing.
            _economicService.AddIncome(e.inputDoubleIncome.money, e.inputDoubleIncome.science);
            Debug.Log($"Double income: money +{e.inputDoubleIncome.money}, science +{e.inputDoubleIncome.science}");
        }
    }
}
