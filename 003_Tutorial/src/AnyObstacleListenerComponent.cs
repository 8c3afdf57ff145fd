/*
 * Keeps a list of IAnyObstacleListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyObstacleListenerComponent : IComponent
{
    public List<IAnyObstacleListener> value;
}
