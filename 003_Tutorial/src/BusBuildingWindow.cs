/*
 * Builds the building list. Init walks the building database, adds a row for each building that is
 * unlocked or has no proto, and then calls SmartList's Init. GetItemPosition lets the tutorial
 * arrow find a row by building name.
 */
using System;
using TMPro;
using UnityEngine;
using Object = System.Object;

public class BusBuildingWindow : SmartList<BusBuildingItemProxy>
{
    public BusWindow bus;
    public BusBuildingItem buildingItemPrefab;

    private BusBuildingState _state;
    private MapLogic _logic;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void Init(BuildingsDB dbBuildings, MapLogic logic)
    {
        _logic = logic;
        _state = FSM.instance.GetState<BusBuildingState>();

        // Database order is kept. A building whose proto is null is still listed; only a proto
        // with isUnlocked false hides it.
        foreach (var building in dbBuildings._buildings)
        {
            var proto = logic.GetBuildingProto(building.name);
            if (proto != null && !proto.isUnlocked)
                continue;
            CreateBuildingItem(logic, building, proto);
        }
        base.Init();
    }

    private int CompareBuildings(BuildingData x, BuildingData y)
    {
        int result = x.tier - y.tier;
        if (result != 0)
            return result;

        if (x.cost < y.cost)
            return -1;
        if (x.cost > y.cost)
            return 1;

        return 0;
    }

    private void CreateBuildingItem(IMapLogicInfo logic, BuildingData data, BuildingProtoComponent proto)
    {
        BusBuildingItemInfo info = new BusBuildingItemInfo();
        info.logic = logic;
        info.isBuilding = true;
        info.data = data;
        info.window = this;
        info.proto = proto;

        // The cost comes from the map logic. hasResources is always true, so the button is always
        // interactable, and affordability shows only through BusItem's state.
        info.cost = logic.GetBuildingCost(data);
        info.hasResources = true;
        info.currency = Currency.Money;
        info.display = false;

        CreateItem().Init(buildingItemPrefab, info);
    }

    /// <summary>
    /// Linear search by name that returns the first match. With no match, pos is Vector3.zero and
    /// visibility is 0.
    /// </summary>
    public void GetItemPosition(BuildingData data, out Vector3 pos, out int visibility)
    {
        for (int i=0;i<items.Count;i++)
        {
            if (items[i].Data.data.name == data.name)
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
