/*
 * Keeps a list of IAnySellEnergyEventListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnySellEnergyEventListenerComponent : IComponent
{
    public List<IAnySellEnergyEventListener> value;
}
