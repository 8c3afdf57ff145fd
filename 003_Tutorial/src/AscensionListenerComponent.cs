/*
 * Holds the IAscensionListener objects for an entity; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AscensionListenerComponent : IComponent
{
    public List<IAscensionListener> value;
}
