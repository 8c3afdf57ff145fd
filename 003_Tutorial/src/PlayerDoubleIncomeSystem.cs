using System.Collections.Generic;
using Entitas;

public sealed class PlayerDoubleIncomeSystem : PlayerInputSystem
{
    public PlayerDoubleIncomeSystem(Contexts contexts, Services services) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputDoubleIncome.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
