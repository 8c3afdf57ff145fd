using System.Collections.Generic;
using Entitas;

public sealed class PlayerSellEnergySystem : PlayerInputSystem, ICleanupSystem
{
    private IGroup<GameEntity> _events;

    public PlayerSellEnergySystem(Contexts contexts, Services services) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputSell.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.isInputSell;
    }

    protected override void Execute(List<InputEntity> entities)
    {

    }
    
    public override void Cleanup()
    {
    }
}
