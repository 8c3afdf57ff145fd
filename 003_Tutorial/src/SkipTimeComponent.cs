/*
 * Input-context component holding seconds to skip plus science and money amounts in EngNotation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class SkipTimeComponent : IComponent
{
    public float seconds;
    public EngNotation science;
    public EngNotation money;
};
