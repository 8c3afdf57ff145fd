/*
 * Input-context request with a boost multiplier, an integer expiresAt and an ads flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputBuildingsBoost : IComponent
{
    public float boost;
    public int expiresAt;
    public bool ads;
}
