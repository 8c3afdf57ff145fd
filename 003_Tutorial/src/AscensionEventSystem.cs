/*
 * Calls the listeners stored on an entity itself when an Ascension component is added to it,
 * passing the entity and the component's value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AscensionEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IAscensionListener> _listenerBuffer;

    public AscensionEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new List<IAscensionListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Ascension.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities without their own AscensionListener are dropped here, so an ascension on such
        // an entity notifies no one.
        return entity.hasAscension && entity.hasAscensionListener;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            var component = e.ascension;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.ascensionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnAscension(e, component.value);
            }
        }
    }
}
