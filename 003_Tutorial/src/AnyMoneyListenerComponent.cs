/*
 * Holds IAnyMoneyListener objects in anyMoneyList; Entitas code generation skips this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyMoneyListenerComponent : IComponent
{
    public List<IAnyMoneyListener> anyMoneyList;
}
