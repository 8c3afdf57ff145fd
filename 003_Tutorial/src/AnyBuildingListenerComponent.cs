/*
 * Keeps a list of IAnyBuildingListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyBuildingListenerComponent : IComponent
{
    public List<IAnyBuildingListener> value;
}
