/*
 * Unique Economic-context inventory: forest tool count, bought skins list and an
 * all-obstacles-removed flag, with change events.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class PlayerInventoryComponent : IComponent 
{
    public int forestTools;
    public List<SkinType> boughtSkins;
    public bool allObstaclesRemoved;
}
