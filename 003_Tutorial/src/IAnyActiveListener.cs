/*
 * Receives any entity's active-flag change with the new bool value.
 */
using Entitas;

public interface IAnyActiveListener
{
    void OnAnyActive(GameEntity entity, bool value);
}
