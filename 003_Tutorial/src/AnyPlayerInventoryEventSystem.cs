/*
 * Forwards PlayerInventory additions in the economic context to every AnyPlayerInventory listener,
 * passing forestTools, boughtSkins and allObstaclesRemoved. Listener entities and their lists are
 * copied into reused buffers before the calls, so subscriptions may change during a call.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyPlayerInventoryEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyPlayerInventoryListener> _listenerBuffer;

    public AnyPlayerInventoryEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyPlayerInventoryListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyPlayerInventoryListener>();
    }

    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.PlayerInventory.Added());
    }

    /// <summary>
    /// Guards against entities whose PlayerInventory was removed after they were collected, so
    /// playerInventory is only read where present.
    /// </summary>
    protected override bool Filter(EconomicEntity entity) {
        return entity.hasPlayerInventory;
    }

    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per changed entity; all listeners for it receive those
            // same field values.
            var component = e.playerInventory;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Clearing and then refilling the shared buffer keeps one listener entity's list
                // from mixing with the previous one's.
                _listenerBuffer.AddRange(listenerEntity.anyPlayerInventoryListener.anyPlayerInventoryList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyPlayerInventory(e, component.forestTools, component.boughtSkins, component.allObstaclesRemoved);
                }
            }
        }
    }
}
