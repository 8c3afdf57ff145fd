using System.Collections.Generic;
using Entitas;

public sealed class PlayerSetSkinSystem : PlayerInputSystem
{
    public PlayerSetSkinSystem(Contexts contexts, Services services) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputSetSkin.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputSetSkin;
    }

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
