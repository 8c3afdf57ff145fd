/*
 * Input-context component holding the one map Point that a refill targets.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputRefillComponent : IComponent
{
    public Point pos;
}
