/*
 * Input-context component holding a single integer value for launching the super ship.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputLaunchSuperShipComponent : IComponent
{
    public int value;
}
