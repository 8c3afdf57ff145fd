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

    private BuildingData _data;

    public void Show(BusBuildingItemInfo info)
    {
        _data = info.data;
        BusBuildingState state = Scene.Instance.state as BusBuildingState;
        Init(state.mainLogic, info.hasResources, info.isBuilding ? _data.Name : _data.Description,
            descriptionText.text = string.Format(ScriptLocalization.bus.next, _data.Level + 1),
            EngNotation.Max(0, info.cost.GetValue(new Context {staticDatabase = state.staticDatabase},
                _data.Level, true) - state.mainLogic.Info.GetBonus(CollectableBonusProto.BonusType.DECREASE_NB,
                _data.Category.Type)), info.currency, info.isBuilding ? _data : null, true, _data.Level + 1);
        descNumberText.text = DatabaseManager.GetDescription(Context.Default(_data.SourceLink), _data.Level + 1);
        energyIcon.SetActive(false);
        researchIcon.SetActive(false);
        batteryIcon.SetActive(false);
        officeIcon.SetActive(false);
        factoryIcon.SetActive(false);
        shipIcon.SetActive(false);
        engineerIcon.SetActive(false);
        slashText.SetActive(false);
        secondsText.SetActive(false);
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
        (Scene.Instance.state as BusBuildingState).OnBuildClick(_data);
    }
}
