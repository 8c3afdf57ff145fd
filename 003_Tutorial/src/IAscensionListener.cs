/*
 * Receives a GameEntity and its integer ascension value.
 */
using Entitas;

public interface IAscensionListener
{
    void OnAscension(GameEntity entity, int value);
}
