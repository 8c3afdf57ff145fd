/*
 * Each time an economic entity gets a CurrentSkin component, its value goes to every listener held
 * by entities in the AnyCurrentSkinListener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyCurrentSkinEventSystem : ReactiveSystem<EconomicEntity> {

    readonly IGroup<EconomicEntity> _listeners;
    readonly List<EconomicEntity> _entityBuffer;
    readonly List<IAnyCurrentSkinListener> _listenerBuffer;

    public AnyCurrentSkinEventSystem(Contexts contexts) : base(contexts.economic) {
        _listeners = contexts.economic.GetGroup(EconomicMatcher.AnyCurrentSkinListener);
        _entityBuffer = new List<EconomicEntity>();
        _listenerBuffer = new List<IAnyCurrentSkinListener>();
    }

    /// <summary>
    /// The collector keeps a set of entities, so an entity whose skin is set several times before
    /// Execute is reported once, with the value read at Execute time.
    /// </summary>
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) {
        return context.CreateCollector(EconomicMatcher.CurrentSkin.Added());
    }

    protected override bool Filter(EconomicEntity entity) {
        return entity.hasCurrentSkin;
    }

    /// <summary>
    /// The number of calls multiplies: 2 changed entities and 3 listener entities holding 2
    /// listeners each give 2 × 3 × 2 = 12 calls.
    /// </summary>
    protected override void Execute(List<EconomicEntity> entities) {
        foreach (var e in entities) {
            var component = e.currentSkin;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyCurrentSkinListener.anyCurrentSkinList);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyCurrentSkin(e, component.value);
                }
            }
        }
    }
}
