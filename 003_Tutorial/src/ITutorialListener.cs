/*
 * Receives a GameEntity and its integer tutorial stage.
 */
using Entitas;

public interface ITutorialListener
{
    void OnTutorial(GameEntity entity, int stage);
}
