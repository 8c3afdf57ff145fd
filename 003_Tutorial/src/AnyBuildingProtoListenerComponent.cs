/*
 * Keeps a list of IAnyBuildingProtoListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyBuildingProtoListenerComponent : IComponent
{
    public List<IAnyBuildingProtoListener> value;
}
