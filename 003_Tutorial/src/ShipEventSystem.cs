/*
 * Calls the listeners stored on a game entity itself when a Ship component is added to it, passing
 * the ship's production and convertersCount.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ShipEventSystem : ReactiveSystem<GameEntity>
{
    private readonly List<IShipListener> _listenerBuffer;

    public ShipEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new List<IShipListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Ship.Added());
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities that lost the Ship component or have no ShipListener before Execute are
        // skipped.
        return entity.hasShip && entity.hasShipListener;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities) {
            // Read once, so every listener of this entity gets the same values.
            var component = e.ship;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.shipListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnShip(e, component.production, component.convertersCount);
            }
        }
    }
}
