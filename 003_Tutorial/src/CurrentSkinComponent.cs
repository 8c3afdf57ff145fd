/*
 * Unique Economic-context component holding the currently selected SkinType, with generated
 * listener events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Event(false), Economic, Unique]
public sealed class CurrentSkinComponent : IComponent
{
    public SkinType value;
}
