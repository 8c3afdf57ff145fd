/*
 * Holds IAnyBuildingsBoostListener objects in anyBuildingsBoostList; Entitas code generation skips
 * this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyBuildingsBoostListenerComponent : IComponent
{
    public List<IAnyBuildingsBoostListener> anyBuildingsBoostList;
}
