/*
 * Builds the research list. Researches are sorted by queue and paired with the buildings they
 * name, and one row is made per pair. A research naming two buildings therefore gets two rows, and
 * one naming none gets a single row with no building. Each row's info records cost, currency,
 * affordability, ownership and whether the state's filter lets it show. GetItemPosition and
 * OnAscensionClick serve the tutorial arrow and the ascension button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = System.Object;

public class BusResearchWindow : SmartList<BusResearchItemProxy>
{
    public BusWindow bus;
    public BusResearchItem researchItemPrefab;
    public GameObject listObject;
    public GameObject ascensionObject;

    private BusResearchState _state;
    private MapLogic _logic;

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
        _logic = logic;
        _state = FSM.instance.GetState<BusResearchState>();
        Dictionary<ResearchData, List<BuildingData>> items =
            new Dictionary<ResearchData, List<BuildingData>>();
        ResearchData[][] arr =
            new[] { db.researches.GetResearches().OrderBy(d => d.queue).ToArray() };
        foreach (var research in arr[0])
            items[research] = (research.buildings ?? new List<string>()).Select(db.buildings.FindById)
                .Where(b => b != null).ToList();

        for(int i=0; i<arr.Length; i++)
            for (int j = 0; j < arr[i].Length; j++)
            {
                if (arr[i] == null)
                    continue;
                bool foundInItems = false;
                foreach (KeyValuePair<ResearchData, List<BuildingData>> kv in items)
                {
                    
                    if (kv.Key == arr[i][j])
                    {
                        // A research with no buildings found gets a single null entry, so it still
                        // yields one row.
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

        // Row order follows the dictionary's enumeration; rows are not sorted again here.
        foreach (KeyValuePair<ResearchData, List<BuildingData>> entry in items)
        {
            foreach (var building in entry.Value)
            {
                // The last argument is true when the player does not have the research yet. Each
                // pair gets its own one-building list.
                CreateResearchItem(logic, entry.Key, new List<BuildingData>(new[] {building}), !logic.HasResearch(entry.Key.Id));
            }
        }
        base.Init();
    }

    private void CreateResearchItem(IMapLogicInfo logic, ResearchData data, List<BuildingData> buildings, bool isUnlocked)
    {
        BusResearchItemInfo info = new BusResearchItemInfo();
        info.logic = logic;
        info.data = data;
        info.buildings = buildings;
        info.isUnlocked = isUnlocked;
        // isLocked is the inverse: it is true once the research is owned, and the row turns that
        // into a disabled button.
        info.isLocked = !isUnlocked;
        // A null first entry marks a research without a building, which gives icon 2 instead of
        // icon 0.
        info.isBuilding = buildings.Count > 0 && buildings[0] != null;
        info.window = this;
        
        info.cost = data.cost;

        // Affordability is read once here, whereas BusItem rechecks it on every resource event.
        info.hasResources = _logic.HasEnoughResources(data.cost, data.currency);
        info.currency = data.currency;
        info.icon = info.isBuilding ? 0 : 2;
        // display is true when there is no filter, or when the research is not owned and its pair
        // is listed in filteredUnlockItems.
        info.display = (_state.areItemsFiltered == false || (isUnlocked && _state.filteredUnlockItems.Contains(new Tuple<ResearchData, BuildingData>(data, buildings.Count > 0 ? buildings[0] : null))));
        // Both branches create the row, so every pair is listed and the filter reaches the row
        // only through info.display.
        if (isUnlocked && (_state.areItemsFiltered == false || _state.filteredUnlockItems.Contains(new Tuple<ResearchData, BuildingData>(data, buildings.Count>0 ? buildings[0] : null))))
            CreateItem().Init(researchItemPrefab, info);
        else
        {
            CreateItem().Init(researchItemPrefab, info);
        }
    }

    public void GetItemPosition(ResearchData data, out Vector3 pos, out int visibility)
    {
        for (int i=0;i<items.Count;i++)
        {
            // Matches the research by reference; the first matching row wins.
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

    public void OnAscensionClick()
    {
        _state.Ascension();
    }
}
