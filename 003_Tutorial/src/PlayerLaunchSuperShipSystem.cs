using Entitas;
using System.Collections.Generic;

public sealed class PlayerLaunchSuperShipSystem : PlayerInputSystem
{
    public PlayerLaunchSuperShipSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputLaunchSuperShip.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>The super ship takes off: the world flags it as flying, and its listeners show it.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        _contexts.game.isSuperShipActive = true;
    }
}
