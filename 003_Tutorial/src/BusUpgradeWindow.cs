/*
 * Scrolling list for the upgrade tab. Init builds one row per database upgrade. UpdateItems
 * re-reads each row's component from the map logic and redraws it. GetItemPosition finds a row so
 * the tutorial arrow can point at it.
 */
using UnityEngine;

public class BusUpgradeWindow : SmartList<BusUpgradeItemProxy>
{
	public BusWindow bus;
	public BusUpgradeItem upgradeItemPrefab;

	private BusUpgradeState _state;

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public void Init(StaticDatabase db, MapLogic logic)
	{
		_state = FSM.instance.GetState<BusUpgradeState>();
		foreach (var upgrade in db.upgrades.GetUpgrades())
		{
			// An upgrade's building is the first id in its list. With no ids, the row has no
			// building and no proto.
			var buildingData = upgrade.buildings != null && upgrade.buildings.Count > 0
				? db.buildings.FindById(upgrade.buildings[0])
				: null;
			var proto = buildingData != null ? logic.GetBuildingProto(buildingData.name) : null;
			// A row counts as unlocked when it has no proto or its proto is unlocked.
			CreateUpgradeItem(logic, upgrade, buildingData, logic.FindUpgrade(upgrade), proto == null || proto.isUnlocked);
		}
		base.Init();
	}

	/// <summary>Each row shows its upgrade's level as it is now, with the cost of the next one.</summary>
	public void UpdateItems(MapLogic logic)
	{
		foreach (var item in items)
		{
			item.Data.component = logic.FindUpgrade(item.Data.data);
			item.Show();
		}
	}

	public void Deinit()
	{
		foreach (var item in items)
			item.Deinit();
	}

	private void CreateUpgradeItem(IMapLogicInfo logic, UpgradeData data, BuildingData buildingData, UpgradeComponent component, bool isUnlocked)
	{
		BusUpgradeItemInfo info = new BusUpgradeItemInfo();
		info.logic = logic;
		info.data = data;
		info.buildingData = buildingData;
		info.component = component;
		info.isUnlocked = isUnlocked;
		CreateItem().Init(upgradeItemPrefab, info);
	}

	public void GetItemPosition(UpgradeData data, out Vector3 pos, out int visibility)
	{
		// This is a linear search that compares by reference. When the row is found, visibility is
		// 1; otherwise the position is zero and visibility is 0.
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].Data.data == data)
			{
				pos = items[i].GetPosition();
				visibility = 1;
				return;
			}
		}
		pos = Vector3.zero;
		visibility = 0;
	}
}
