/*
 * Receives forest tool count, the bought skins list and the all-obstacles-removed flag.
 */
using Entitas;
using System.Collections.Generic;

public interface IAnyPlayerInventoryListener
{
    void OnAnyPlayerInventory(
        EconomicEntity entity, int forestTools, List<SkinType> boughtSkins,
        bool allObstaclesRemoved);
}
