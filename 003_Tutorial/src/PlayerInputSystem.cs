/*
 * Base class for the systems that react to player requests. It binds the collector to the input
 * context, keeps all contexts for its subclasses, and offers an empty Cleanup that subclasses may
 * override.
 */
using Entitas;

public abstract class PlayerInputSystem : ReactiveSystem<InputEntity>, ICleanupSystem
{
    protected readonly Contexts _contexts;

    protected IGroup<InputEntity> _inputs;

    protected PlayerInputSystem(Contexts contexts) : base(contexts.input)
    {
        _contexts = contexts;
    }

    protected abstract override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context);
    protected abstract override bool Filter(InputEntity entity);

    virtual public void Cleanup()
    {
    }
}
