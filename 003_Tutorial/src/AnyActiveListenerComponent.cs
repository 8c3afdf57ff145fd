/*
 * Keeps a list of IAnyActiveListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyActiveListenerComponent : IComponent
{
    public List<IAnyActiveListener> value;
}
