/*
 * Keeps a list of IAnyRefillEventListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyRefillEventListenerComponent : IComponent
{
    public List<IAnyRefillEventListener> value;
}
