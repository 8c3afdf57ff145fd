/*
 * Fills one research row. The name is the unlocking building's name when the info has a building,
 * otherwise the research's name, and the level is queue + 1. Icon code 0 shows money and code 2
 * shows research. A click buys the stored research through BusResearchState.
 */
using I2.Loc;
using UnityEngine;

public class BusResearchItem : BusItem, IPoolable<BusResearchItemInfo>
{
    public GameObject researchIcon;
    public GameObject moneyIcon;
    private ResearchData _data;

    public void Show(BusResearchItemInfo info)
    {
        _data = info.data;
        // The window sets isLocked when the player already has the research, and that disables the
        // button.
        bool isAvailable = !info.isLocked;
        BuildingData building = info.isBuilding && info.buildings.Count > 0 ? info.buildings[0] : null;
        Init(info.logic, isAvailable, building != null ? Localization.GetBuildingName(building.name) : Localization.GetResearchName(_data),
            descriptionText.text = string.Format(Localization.Localize("bus/next"), _data.queue + 1),
            info.cost,
            info.currency, building, true, _data.queue + 1);
        researchIcon.SetActive(info.icon == 2);
        moneyIcon.SetActive(info.icon == 0);
    }

    public void Hide()
    {
    }

    public void OnResearchClick()
    {
        FSM.instance.GetState<BusResearchState>().OnResearchClick(_data);
    }
}
