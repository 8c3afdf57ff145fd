/// <summary>The rows of the build, research and upgrade lists: a list item that shows its item view from a pool.</summary>
public class BusBuildingItemProxy : ListItemProxy<BusBuildingItem, BusBuildingItemInfo> { }

public class BusResearchItemProxy : ListItemProxy<BusResearchItem, BusResearchItemInfo> { }

public class BusUpgradeItemProxy : ListItemProxy<BusUpgradeItem, BusUpgradeItemInfo> { }
