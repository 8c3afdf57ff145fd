/*
 * Holds IAnyPremiumAccountListener objects in anyPremiumAccountList; Entitas code generation skips
 * this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyPremiumAccountListenerComponent : IComponent
{
    public List<IAnyPremiumAccountListener> anyPremiumAccountList;
}
