/*
 * Receives a GameEntity and the research id string it carries.
 */
using Entitas;

public interface IAnyResearchListener
{
    void OnAnyResearch(GameEntity entity, string id);
}
