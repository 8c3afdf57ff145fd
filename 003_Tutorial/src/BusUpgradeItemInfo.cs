/// <summary>
/// Per-item data for an upgrade entry: upgrade data, building data, component, unlock flag.
/// </summary>
public class BusUpgradeItemInfo
{
    public IMapLogicInfo logic;
    public UpgradeData data;
    public BuildingData buildingData;
    public UpgradeComponent component;
    public bool isUnlocked;
}
