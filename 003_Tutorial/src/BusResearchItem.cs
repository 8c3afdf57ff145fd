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
        BusResearchState state = Scene.Instance.state as BusResearchState;
        bool isAvailable = !(state.mainLogic.HasPenalty || (state.mainLogic.Lock == LockComponent.LockState.Guest));
        Init(state.mainLogic, isAvailable, info.isBuilding ? (_data.Buildings.Count>0?_data.Buildings[0].Name:_data.Category.Name) : _data.Title,
            descriptionText.text = string.Format(ScriptLocalization.bus.next, _data.Level + 1),
            DatabaseManager.GetScienceCost(state.mainLogic, _data, _data.Level + 1),
            info.currency, info.isBuilding ? (_data.Buildings.Count > 0 ? _data.Buildings[0] : null) : null, true, _data.Level + 1);
        researchIcon.SetActive(info.icon == 2);
        moneyIcon.SetActive(info.icon == 0);
    }

    public void Hide()
    {
    }

    public void OnResearchClick()
    {
        (Scene.Instance.state as BusResearchState).OnResearchClick(_data);
    }
}
