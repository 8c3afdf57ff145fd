/*
 * Holds IAnyPlayerInventoryListener objects in anyPlayerInventoryList; Entitas code generation
 * skips this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyPlayerInventoryListenerComponent : IComponent
{
    public List<IAnyPlayerInventoryListener> anyPlayerInventoryList;
}
