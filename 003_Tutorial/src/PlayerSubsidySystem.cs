/*
 * Adds each subsidy input's money and science through EconomicService.AddIncome, the same call
 * that credits skipped time and store offers.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerSubsidySystem : PlayerInputSystem
{
    private EconomicService _economicService;

    public PlayerSubsidySystem(Contexts contexts, Services services) : base(contexts)
    {
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputSubsidy.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputSubsidy;
    }

    /// <summary>The subsidy pays its money and science.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            // Several subsidies in one tick are each added in turn.
            _economicService.AddIncome(e.inputSubsidy.money, e.inputSubsidy.science);
            Debug.Log($"Subsidy: money +{e.inputSubsidy.money}, science +{e.inputSubsidy.science}");
        }
    }
}
