using System.Collections.Generic;
using Entitas;

public sealed class PlayerSubsidySystem : PlayerInputSystem
{
    public PlayerSubsidySystem(Contexts contexts, Services services) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputSubsidy.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputSubsidy;
    }

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
