/*
 * Serializable inventory snapshot: tool counts per ObstacleType, a skin list, and an
 * all-obstacles-removed flag.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InventorySave {
    public List<ObstacleToolSave> tools;
    public List<SkinType> skins;
    public bool allObstaclesRemoved;
}
