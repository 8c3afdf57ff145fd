/*
 * Input-context component that names, by SkinType, the skin to set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputSetSkinComponent : IComponent
{
    public SkinType type;
}
