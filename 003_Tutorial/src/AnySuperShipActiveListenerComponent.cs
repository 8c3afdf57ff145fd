/*
 * Keeps a list of IAnySuperShipActiveListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnySuperShipActiveListenerComponent : IComponent
{
    public List<IAnySuperShipActiveListener> value;
}
