/*
 * Tells every entity that has an AnySuperShipActiveListener component when the SuperShipActive
 * flag is added to any game entity. The flag carries no data, so only the flagged entity is
 * passed.
 */
using Entitas;
using System.Collections.Generic;

public sealed class AnySuperShipActiveEventSystem : ReactiveSystem<GameEntity>
{
    private readonly IGroup<GameEntity> _listeners;
    private readonly List<GameEntity> _entityBuffer;
    private readonly List<IAnySuperShipActiveListener> _listenerBuffer;

    public AnySuperShipActiveEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnySuperShipActiveListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IAnySuperShipActiveListener>();
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) => 
        context.CreateCollector(GameMatcher.SuperShipActive.Added());

    /// <summary>
    /// The flag may be cleared between collection and Execute, so entities that no longer have it
    /// are skipped.
    /// </summary>
    protected override bool Filter(GameEntity entity) => entity.isSuperShipActive;

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Copying the list means a listener that adds or removes listeners inside its
                // callback does not change the list being looped over.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anySuperShipActiveListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySuperShipActive(e);
                }
            }
        }
    }
}
