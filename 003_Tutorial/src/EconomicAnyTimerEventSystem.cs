using Entitas;
using System.Collections.Generic;

public sealed class EconomicAnyTimerEventSystem : ReactiveSystem<EconomicEntity>
{
    private readonly IGroup<EconomicEntity> _listeners;
    private readonly List<EconomicEntity> _entityBuffer;
    private readonly List<IEconomicAnyTimerListener> _listenerBuffer;
    
    protected override ICollector<EconomicEntity> GetTrigger(IContext<EconomicEntity> context) => 
        context.CreateCollector(EconomicMatcher.Timer.Added());

    protected override bool Filter(EconomicEntity entity) => true;

    protected override void Execute(List<EconomicEntity> entities) {
    }
}
