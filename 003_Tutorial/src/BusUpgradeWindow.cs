using UnityEngine;

public class BusUpgradeWindow : SmartList<BusUpgradeItemProxy>
{
	public BusWindow bus;
	public BusUpgradeItem upgradeItemPrefab;

	private BusUpgradeState _state;

	public override void Show()
	{
	}

	public override void Hide()
	{
	}

	public void Init(StaticDatabase db, MapLogic logic)
	{
	}

	public void Deinit()
	{
	}

	private void CreateUpgradeItem(IMapLogicInfo logic, UpgradeData data, BuildingData buildingData, UpgradeComponent component, bool isUnlocked)
	{
	}

	public void GetItemPosition(UpgradeData data, out Vector3 pos, out int visibility)
	{
		bus.GetUpgradeItemPosition(data?.Building ?? "", BuildData.Neighbor(data?.NeighborType), out pos, out visibility);
	}
}
