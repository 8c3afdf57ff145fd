/*
 * Input-context request carrying one integer ascension value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputAscensionComponent : IComponent
{
    public int value;
}
