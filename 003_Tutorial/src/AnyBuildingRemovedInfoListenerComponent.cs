/*
 * Keeps a list of IAnyBuildingRemovedInfoListener objects; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyBuildingRemovedInfoListenerComponent : IComponent
{
    public List<IAnyBuildingRemovedInfoListener> value;
}
