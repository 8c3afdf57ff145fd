using Entitas;
using System.Collections.Generic;

public sealed class AnySuperShipActiveEventSystem : ReactiveSystem<GameEntity>
{
    private readonly IGroup<GameEntity> _listeners;
    private readonly List<GameEntity> _entityBuffer;
    private readonly List<IAnySuperShipActiveListener> _listenerBuffer;
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) => 
        context.CreateCollector(GameMatcher.SuperShip.Added());

    protected override bool Filter(GameEntity entity) => true;

    protected override void Execute(List<GameEntity> entities) {
    }
}
