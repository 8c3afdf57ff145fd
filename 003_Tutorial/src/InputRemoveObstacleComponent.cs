/*
 * Input-context component pairing an obstacle's map Point with its RemoveObstacleType removal
 * mode.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputRemoveObstacleComponent : IComponent
{
    public Point pos;
    public RemoveObstacleType type;
}
