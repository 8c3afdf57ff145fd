/*
 * Input-context component holding a single integer value for a super ship click.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputClickSuperShipComponent : IComponent
{
    public int value;
}
