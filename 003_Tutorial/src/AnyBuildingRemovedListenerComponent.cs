/*
 * Keeps a list of IAnyBuildingRemovedListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyBuildingRemovedListenerComponent : IComponent
{
    public List<IAnyBuildingRemovedListener> value;
}
