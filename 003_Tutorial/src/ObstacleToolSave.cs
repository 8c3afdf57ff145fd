/*
 * Serializable count of tools for one ObstacleType, as listed in InventorySave.tools.
 */
using System;

[Serializable]
public class ObstacleToolSave {
    public ObstacleType type;
    public int count;
}
