/*
 * Receives a GameEntity together with the PlayerSave it carries.
 */
using Entitas;

public interface IAnySaveGameListener
{
    void OnAnySaveGame(GameEntity entity, PlayerSave save);
}
