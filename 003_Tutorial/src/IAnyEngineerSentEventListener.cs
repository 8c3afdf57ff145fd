/*
 * Receives EngineerSentEventComponent's obstacle entity and forward flag with the entity.
 */
using Entitas;

public interface IAnyEngineerSentEventListener
{
    void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward);
}
