/*
 * Input-context component carrying the UpgradeData of an upgrade the player chose to buy.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputBuyUpgradeComponent : IComponent
{
    public UpgradeData data;
}
