using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerCheatSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EconomicService _economicService;

    public PlayerCheatSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputCheat.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>
    /// The debug cheats: adding resources gives a full energy store's worth (the database's) of money and science and
    /// fills the energy store, twice as much for x2; resetting them takes money, science and energy to nothing;
    /// completing the tutorials moves the tutorial past its last stage.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var type = e.inputCheat.id;
            if (type == CheatType.AddResources || type == CheatType.AddResourcesx2)
            {
                var amount = _db.maxEnergyStore * (type == CheatType.AddResourcesx2 ? 2 : 1);
                _economicService.AddIncome(amount, amount);
                economic.ReplaceEnergy(economic.energyStats.maxStore, true);
            }
            else if (type == CheatType.ResetResources)
            {
                economic.ReplaceMoney(EngNotation.zero, economic.money.maxValue);
                economic.ReplaceScience(EngNotation.zero);
                economic.ReplaceEnergy(EngNotation.zero, false);
            }
            else if (type == CheatType.CompleteTutorials)
            {
                _contexts.game.ReplaceTutorial(_db.tutorial.data?.array?.Length ?? 0);
            }
            Debug.Log($"Cheat {type}");
        }
    }
}
