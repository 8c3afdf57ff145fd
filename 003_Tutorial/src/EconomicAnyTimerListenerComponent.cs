/*
 * Holds an entity's IEconomicAnyTimerListener list; DontGenerate keeps Entitas from generating
 * code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class EconomicAnyTimerListenerComponent : IComponent
{
    public List<IEconomicAnyTimerListener> economicAnyTimerList;
}
