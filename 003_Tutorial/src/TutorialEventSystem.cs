using System.Collections.Generic;
using Entitas;

public sealed class TutorialEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<ITutorialListener> _listenerBuffer;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Tutorial.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.Tutorial.CurrentStepProgress == TutorialStep.Completed;
    }

    protected override void Execute(List<GameEntity> entities)
    {
    }
}
