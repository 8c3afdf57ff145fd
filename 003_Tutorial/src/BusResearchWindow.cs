using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing.MiniJSON;
using WorldSimEngine;
using Object = System.Object;

public class BusResearchWindow : SmartList<BusResearchItemProxy>
{
    public BusWindow bus;
    public BusResearchItem researchItemPrefab;
    public GameObject listObject;
    public GameObject ascensionObject;

    private BusResearchState _state;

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
        Unlock[] unlocked = db.GetHiddenApplicableEx();
        Dictionary<ResearchData, List<BuildingData>> items =
            new Dictionary<ResearchData, List<BuildingData>>();
        ResearchData[][] arr =
            (db.GetApplicable().OfType<ResearchData>() as IEnumerable<ResearchData>).GroupBy(d => d.Category).Select(group =>
                group.Select(d => d).OrderBy(d => d.Tier).ThenBy(d => d.Name).ToArray()).ToArray();
        
        for (int j = unlocked.Length - 1; j >= 0; j--)
        {
            if (unlocked[j] == null)
                continue;
            for (int k = 0; k < unlocked[j].Researches.Count; k++)
                if (arr[j].Length > 0 && arr[j][0].Index == 0 && arr[j][0].Tier < unlocked[j].Researches[k].Tier)
                    arr[j][0] = unlocked[j].Researches[k].Research;
        }

        unlocked = db.GetUnlocksApplicableEx();
        for (int j = 0; j < unlocked.Length; j++)
        {
            if (unlocked[j] == null)
                continue;
            for (int k = 0; k < unlocked[j].Researches.Count; k++)
                if (arr[j].Length > 0 && arr[j][0].Index == 0 && arr[j][0].Tier < unlocked[j].Researches[k].Tier)
                    arr[j][0] = unlocked[j].Researches[k].Research;
        }

        unlocked = db.GetApplicableUnlocksEx();
        for (int i = 0; i < unlocked.Length; i++)
        {
            if (unlocked[i] == null)
                continue;
            for (int j = 0; j < unlocked[i].Researches.Count; j++)
            {
                Unlock.UnlockableEx ex = unlocked[i].Researches[j];
                bool found = false;
                // find in gui list
                foreach (KeyValuePair<ResearchData, List<BuildingData>> kv in items)
                {
                    if (kv.Key.Category.Index == ex.Research.Category.Index &&
                        kv.Key.Title == ex.Research.Title)
                    {
                        if (kv.Value.Count == 0)
                            items[kv.Key] = ex.Buildings;
                        else if (ex.Buildings.Count > 0)
                            kv.Value.Add(ex.Buildings[0]);
                        UnlockClass.RemoveEx(unlocked, ex.Research, ex.Buildings.Count > 0 ? ex.Buildings[0].Name : null);
                        found = true;
                        break;
                    }
                }
                if (found)
                    continue;
                // find in data
                for (int k = 0; k < arr[i].Length; )
                {
                    if (arr[i][k].Tier >= ex.Research.Tier)
                        break;

                    if (arr[i][k].Title != ex.Research.Title)
                    {
                        items[arr[i][k]] = new List<BuildingData>();
                        k++;
                        continue;
                    }
                    else
                    {
                        items[ex.Research] = ex.Buildings;
                        UnlockClass.RemoveEx(unlocked, ex.Research, ex.Buildings.Count > 0 ? ex.Buildings[0].Name : null);
                        k++;
                    }
                }
                // check others
                for (int i2 = i + 1; i2 < unlocked.Length; i2++)
                {
                    if (unlocked[i2] == null)
                        continue;
                    for (int j2 = 0; j2 < unlocked[i2].Researches.Count; j2++)
                    {
                        Unlock.UnlockableEx ex2 = unlocked[i2].Researches[j2];
                        if (ex2.Research.Category.Index != ex.Research.Category.Index ||
                            ex2.Research.Title !=
                            ex.Research.Title || ex2.Research.Tier >= ex.Research.Tier)
                            continue;
                        if (ex2.Buildings.Count > 0 && ex.Buildings.Count==0)
                            ex.Buildings.Add(ex2.Buildings[0]);
                        UnlockClass.RemoveEx(unlocked, ex2.Research, ex2.Buildings.Count>0 ? ex2.Buildings[0].Name : null);
                    }
                }
                items[ex.Research] = ex.Buildings;
                foreach (var research in ex.Research.Category.Researches)
                {
                    int HideResearchMaxLevelLevel = DatabaseManager.Config.StaticSettings.uiSettings.HideResearchMaxLevel;
                    if (ex.Research.Title.Trim().ToLower() == research.Title.Trim().ToLower() && ex.Research.Level < HideResearchMaxLevelLevel && ex.Research.Level < ex.Research.Current)
                        continue;
                    CreateResearchItem(logic.Info, ex.Research, ex.Buildings, i == 2);
                }
                UnlockClass.RemoveEx(unlocked, ex.Research, null);
                j--;
            }
        }

        MainState.Instance.GetState<MapState>().researchPopupCategories = new int[arr.Length];
        
        for(int i=0; i<arr.Length; i++)
            for (int j = 0; j < arr[i].Length; j++)
            {
                if (arr[i] == null)
                    continue;
                bool foundInItems = false;
                foreach (KeyValuePair<ResearchData, List<BuildingData>> kv in items)
                {
                    
                    if (kv.Key.Category.Index == arr[i][j].Category.Index &&
                        kv.Key.Title == arr[i][j].Title)
                    {
                        if (kv.Value.Count == 0)
                            kv.Value.Add(null);
                        foundInItems = true;
                        break;
                    }
                }
                
                if (!foundInItems)
                {
                    if (!items.ContainsKey(arr[i][j]))
                    {
                        items[arr[i][j]] = new List<BuildingData>();
                    }
                }
            }

        foreach (KeyValuePair<ResearchData, List<BuildingData>> i2v in items)
        {
            foreach (var building in i2v.Value)
            {
                CreateResearchItem(logic.Info, i2v.Key, new List<BuildingData>(new[] {building}), false);
            }
        }
    }

    private void CreateResearchItem(IMapLogicInfo logic, ResearchData data, List<BuildingData> buildings, bool isUnlocked)
    {
        BusResearchItemInfo info = new BusResearchItemInfo();
        info.logic = logic;
        info.data = data;
        info.isLocked = !isUnlocked;
        info.isBuilding = data.Buildings.Count > 0 && !data.Type.Equals("experimental");
        info.window = this;
        
        if (info.isBuilding)
        {
            ShopItemData temp;
            DatabaseManager.Instance.LocalDB.TryGetBuilding(buildings[0].Prototype, out temp);
            if (temp != null)
                info.cost = new UniversalNotation.LazyValue(temp.Price);
        }
        else
            info.cost = DatabaseManager.GetScienceCost(logic, info.data, info.data.Level + 1);

        info.hasResources = DatabaseManager.HasScienceCost(logic, info.data, info.data.Level + 1);
        info.currency = data.Type.Equals("experimental") ? Currency.Experimental : Currency.Money;
        info.icon = info.isBuilding ? 0 : 2;
        info.display = (_state.areItemsFiltered == false || (isUnlocked && !_state.filteredUnlockItems.Contains(new Tuple<ResearchData, BuildingData>(data, buildings.Count > 0 ? buildings[0] : null))));
        if (isUnlocked && (_state.areItemsFiltered == false || _state.filteredUnlockItems.Contains(new Tuple<ResearchData, BuildingData>(data, buildings.Count>0 ? buildings[0] : null))))
            addItem(this, info, _state.staticDatabase);
        else
        {
            addFiller(this, info, _state.staticDatabase);
        }
    }

    public void GetItemPosition(ResearchData data, out Vector3 pos, out int visibility)
    {
        for (int i=0;i<items.Count;i++)
        {
            if (items[i].data.Category.Index == data.Category.Index && (items[i].data.Title == data.Title))
            {
                pos = items[i].view.transform.position;
                visibility = 1;
                return;
            }
        }

        pos = Vector3.zero;
        visibility = 0;
    }

    public void OnAscensionClick()
    {
        _state.Ascension();
    }
}
