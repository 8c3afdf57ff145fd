/*
 * Fills one row of the building list from a BusBuildingItemInfo. The shared BusItem.Init sets the
 * name, level, cost and affordability. Show then adds the production number and picks at most one
 * resource icon. Because Show resets every icon before choosing, a row shown again starts clean. A
 * build click goes back to BusBuildingState with the stored data.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

public class BusBuildingItem : BusItem, IPoolable<BusBuildingItemInfo>
{
    public TMP_Text descNumberText;
    public GameObject energyIcon;
    public GameObject researchIcon;
    public GameObject batteryIcon;
    public GameObject officeIcon;
    public GameObject factoryIcon;
    public GameObject shipIcon;
    public GameObject engineerIcon;
    public GameObject slashText;
    public GameObject secondsText;

    /// <summary>
    /// Kept from the last Show so OnBuildClick can hand the same building to the state.
    /// </summary>
    private BuildingData _data;

    public void Show(BusBuildingItemInfo info)
    {
        _data = info.data;
        // The description is written to descriptionText here and also passed to Init, which writes
        // it again. The level shows as tier + 1, so tier 0 reads as level 1. Data reaches Init
        // only for buildable rows, so only those rows get a building icon.
        Init(info.logic, info.hasResources, Localization.GetBuildingName(_data.name),
            descriptionText.text = string.Format(Localization.Localize("bus/next"), _data.tier + 1),
            info.cost, info.currency, info.isBuilding ? _data : null, true, _data.tier + 1);
        descNumberText.text = _data.production.ToString();
        // Everything is switched off first, because a row shown again may still show the icons of
        // its previous building.
        energyIcon.SetActive(false);
        researchIcon.SetActive(false);
        batteryIcon.SetActive(false);
        officeIcon.SetActive(false);
        factoryIcon.SetActive(false);
        shipIcon.SetActive(false);
        engineerIcon.SetActive(false);
        slashText.SetActive(false);
        secondsText.SetActive(false);
        // Energy mode shows a per-second value with one of three icons: code 1 is energy, 2
        // research and 3 battery. Any other code leaves all three hidden.
        if (info.displayEnergy)
        {
            slashText.SetActive(true);
            secondsText.SetActive(true);
            energyIcon.SetActive(info.icon == 1);
            researchIcon.SetActive(info.icon == 2);
            batteryIcon.SetActive(info.icon == 3);
        }
        else if(info.display)
        {
            // Plain mode has no per-second text. Its codes are 0 office, 1 factory, 2 research, 4
            // ship and 5 engineer; code 3 shows nothing.
            slashText.SetActive(false);
            secondsText.SetActive(false);
            researchIcon.SetActive(info.icon == 2);
            officeIcon.SetActive(info.icon == 0);
            factoryIcon.SetActive(info.icon == 1);
            shipIcon.SetActive(info.icon == 4);
            engineerIcon.SetActive(info.icon == 5);
        }
    }

    public void Hide()
    {
    }

    public void OnBuildClick()
    {
        FSM.instance.GetState<BusBuildingState>().OnBuildClick(_data);
    }
}
