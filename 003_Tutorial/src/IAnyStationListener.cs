/*
 * Receives a station entity with its int id and isPaid flag.
 */
using Entitas;

public interface IAnyStationListener
{
    void OnAnyStation(GameEntity entity, int id, bool isPaid);
}
