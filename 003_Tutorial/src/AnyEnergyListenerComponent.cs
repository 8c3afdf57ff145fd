/*
 * Holds IAnyEnergyListener objects in anyEnergyList; Entitas code generation skips this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyEnergyListenerComponent : IComponent
{
    public List<IAnyEnergyListener> anyEnergyList;
}
