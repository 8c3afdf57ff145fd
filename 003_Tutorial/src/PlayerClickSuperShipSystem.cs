using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>The player clicks the flying super ship.</summary>
public sealed class PlayerClickSuperShipSystem : PlayerInputSystem
{
    private EconomicService _economicService;

    public PlayerClickSuperShipSystem(Contexts contexts, Services services) : base(contexts)
    {
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputClickSuperShip.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.hasInputClickSuperShip;

    /// <summary>
    /// The flying super ship leaves: tapped (a value above 0), it gives its service, a subsidy of money; flown away
    /// untapped (0), it gives nothing.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            if (!_contexts.game.isSuperShipActive) continue;
            _contexts.game.isSuperShipActive = false;
            if (e.inputClickSuperShip.value <= 0)
            {
                Debug.Log("The super ship flew away");
                continue;
            }

            var money = _economicService.Subsidy(false);
            _economicService.AddIncome(money, EngNotation.zero);
            Debug.Log($"The super ship gave money +{money}");
        }
    }
}
