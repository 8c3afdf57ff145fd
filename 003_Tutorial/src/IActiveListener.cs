/*
 * Callback receiving a GameEntity and its new bool active value.
 */
using Entitas;

public interface IActiveListener
{
    void OnActive(GameEntity entity, bool value);
}
