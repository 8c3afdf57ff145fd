/*
 * Calls the listeners stored on a game entity itself when a Tutorial component is added to it,
 * passing the component's stage.
 */
using System.Collections.Generic;
using Entitas;

public sealed class TutorialEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<ITutorialListener> _listenerBuffer;

    public TutorialEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new List<ITutorialListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Tutorial.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        // Requires a TutorialListener on the same entity, so tutorial changes on other entities
        // reach no listener here.
        return entity.hasTutorial && entity.hasTutorialListener;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            var component = e.tutorial;
            _listenerBuffer.Clear();
            // Copied so listener changes inside OnTutorial do not affect this loop.
            _listenerBuffer.AddRange(e.tutorialListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnTutorial(e, component.stage);
            }
        }
    }
}
