/*
 * Holds the IActiveListener objects for an entity; Entitas code generation skips this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class ActiveListenerComponent : IComponent
{
    public List<IActiveListener> value;
}
