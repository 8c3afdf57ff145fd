/*
 * Holds IAnyFastCalculateListener objects in anyFastCalculateList; Entitas code generation skips
 * this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyFastCalculateListenerComponent : IComponent
{
    public List<IAnyFastCalculateListener> anyFastCalculateList;
}
