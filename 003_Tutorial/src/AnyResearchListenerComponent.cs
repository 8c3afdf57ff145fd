/*
 * Keeps a list of IAnyResearchListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyResearchListenerComponent : IComponent
{
    public List<IAnyResearchListener> value;
}
