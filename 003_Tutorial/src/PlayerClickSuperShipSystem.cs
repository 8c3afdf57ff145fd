using System.Collections.Generic;
using Entitas;

/// <summary>The player clicks the flying super ship.</summary>
public sealed class PlayerClickSuperShipSystem : PlayerInputSystem
{
    public PlayerClickSuperShipSystem(Contexts contexts, Services services) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputClickSuperShip.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.hasInputClickSuperShip;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
