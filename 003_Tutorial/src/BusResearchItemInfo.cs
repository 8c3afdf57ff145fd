using System.Collections.Generic;

public class BusResearchItemInfo
{
    public ResearchData data;
    public IMapLogicInfo logic;
    public List<BuildingData> buildings;
    public bool isUnlocked;
}
