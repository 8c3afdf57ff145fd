/*
 * Calls the listeners stored on a game entity itself when an OreConverter component is added to
 * it, passing the component's notClampedProduction, protoProduction and production values.
 */
using System.Collections.Generic;
using Entitas;

public sealed class OreConverterEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IOreConverterListener> _listenerBuffer;

    public OreConverterEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new List<IOreConverterListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.OreConverter.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        // An entity with an OreConverter but no OreConverterListener is filtered out and notifies
        // nobody.
        return entity.hasOreConverter && entity.hasOreConverterListener;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            var component = e.oreConverter;
            // The shared buffer is cleared so listeners from the previous entity are not called
            // again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.oreConverterListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnOreConverter(e, component.notClampedProduction, component.protoProduction, component.production);
            }
        }
    }
}
