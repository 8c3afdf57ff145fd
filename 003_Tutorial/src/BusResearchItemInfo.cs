/*
 * Per-item data for a research entry in BusResearchWindow, with the BuildingData list tied to that
 * research, its cost and currency, and state flags.
 */
using System.Collections.Generic;

public class BusResearchItemInfo
{
    public ResearchData data;
    public IMapLogicInfo logic;
    public List<BuildingData> buildings;
    public bool isUnlocked;
    public BusResearchWindow window;
    public bool isLocked;
    public bool isBuilding;
    public EngNotation cost;
    public bool hasResources;
    public Currency currency;
    public bool display;
    public int icon;
}
