/*
 * Receives a refill event entity and the target GameEntity it names.
 */
using Entitas;

public interface IAnyRefillEventListener
{
    void OnAnyRefillEvent(GameEntity entity, GameEntity target);
}
