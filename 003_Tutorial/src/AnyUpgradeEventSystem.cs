/*
 * Tells every entity holding an AnyUpgradeListener component when an Upgrade component is added to
 * any game entity, passing that entity with the upgrade's id and level.
 */
using Entitas;
using System.Collections.Generic;

public sealed class AnyUpgradeEventSystem : ReactiveSystem<GameEntity>
{
    private readonly IGroup<GameEntity> _listeners;
    private readonly List<GameEntity> _entityBuffer;
    private readonly List<IAnyUpgradeListener> _listenerBuffer;

    public AnyUpgradeEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyUpgradeListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnyUpgradeListener>();
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) => 
        context.CreateCollector(GameMatcher.Upgrade.Added());

    protected override bool Filter(GameEntity entity) => entity.hasUpgrade;

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per upgraded entity, so every listener entity gets the
            // same id and level for it.
            var component = e.upgrade;
            // GetEntities fills the reused buffer with the group's current listener entities
            // rather than allocating a new array each time.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUpgradeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyUpgrade(e, component.id, component.level);
                }
            }
        }
    }
}
