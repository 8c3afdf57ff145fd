using System;
using TMPro;
using UnityEngine;
using WorldSimEngine;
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

        foreach (var building in dbBuildings.Items)
        {
            if (building.IsHidden || !building.Enabled() || building.Category.Type != CategoryType.Power && building.Category.Type != CategoryType.Living)
                continue;
            CreateBuildingItem(logic.Info, building, building.Prototype.Resolve<BuildingProtoComponent>());
        }
    }

    private int CompareBuildings(BuildingData x, BuildingData y)
    {
        int result = (x.Prototype.Resolve<BuildingProtoComponent>().uiChapter -
                y.Prototype.Resolve<BuildingProtoComponent>().uiChapter);
        if (result != 0)
            return result;

        if (x.Sequence != -1 &&
            x.Sequence >= 0 && y.Sequence >= 0)
            return (int) x.Sequence - (int) y.Sequence;

        if (x.OriginalPrice < y.OriginalPrice)
            return -1;
        if (x.OriginalPrice > y.OriginalPrice)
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

        Func<Context, Object, double> calculate =
            delegate(Context context, Object o) { return _logic.Proto.CalculatePrice(logic, proto, context, true); };
        info.cost = new UniversalNotation.LazyValue(data.Price, calculate);
        info.hasResources = true;
        info.currency = proto.currency;
        info.display = false;

        addItem(this, info, _state.staticDatabase);
    }

    public void GetItemPosition(BuildingData data, out Vector3 pos, out int visibility)
    {
        for (int i=0;i<items.Count;i++)
        {
            if (items[i].data.Name == data.Name)
            {
                pos = items[i].view.transform.position;
                visibility = 1;
                return;
            }
        }
        pos = Vector3.zero;
        visibility = 0;
    }
}
