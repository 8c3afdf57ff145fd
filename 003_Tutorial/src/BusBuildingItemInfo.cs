public class BusBuildingItemInfo
{
    public BuildingData data;
    public IMapLogicInfo logic;
    public BuildingProtoComponent proto;
}
