using System.Collections.Generic;
using Entitas;

public sealed class PlayerCheatSystem : PlayerInputSystem
{
    public PlayerCheatSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputCheat.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    protected override void Execute(List<InputEntity> entities)
    {
    }
}
