/*
 * Listener list for ship events; [DontGenerate] excludes it from Entitas code generation.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class ShipListenerComponent : IComponent
{
    public List<IShipListener> value;
}
