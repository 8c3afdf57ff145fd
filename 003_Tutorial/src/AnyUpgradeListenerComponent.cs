/*
 * Keeps a list of IAnyUpgradeListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyUpgradeListenerComponent : IComponent
{
    public List<IAnyUpgradeListener> value;
}
