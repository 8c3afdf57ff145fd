/// <summary>
/// Per-item data for a building entry in BusBuildingWindow: static data, map logic access, proto
/// state, cost and currency, and display flags.
/// </summary>
public class BusBuildingItemInfo
{
    public BuildingData data;
    public IMapLogicInfo logic;
    public BuildingProtoComponent proto;
    public BusBuildingWindow window;
    public bool isBuilding;
    public EngNotation cost;
    public bool hasResources;
    public Currency currency;
    public bool display;
    public bool displayEnergy;
    public int icon;
}
