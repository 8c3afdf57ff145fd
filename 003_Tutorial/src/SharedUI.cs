/*
 * Bottom bar whose click handlers push FSM states for building, upgrade, research, erase and the
 * menu, and ask MapLogic to sell energy. One tutorial arrow serves all four SetTutorial methods:
 * each moves it onto its own button, so the last call decides where it points, and passing false
 * hides it whichever button it was on.
 */
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SharedUI : MonoBehaviour
{
    public RectTransform tutorialArrow;

    public GameObject buildButton;
    public GameObject upgradeButton;
    public GameObject researchButton;
    public GameObject eraseButton;
    
    public GameObject bottomBackground;

    private void Awake()
    {
        
    }

    public void OnOpenBuildingClick()
    {
        FSM.instance.PushState<BusBuildingState>();
    }

    public void OnOpenUpgradeClick()
    {
        FSM.instance.PushState<BusUpgradeState>();
    }

    public void OnOpenResearchClick()
    {
        FSM.instance.PushState<BusResearchState>();
    }

    public void OnOpenEraseClick()
    {
        FSM.instance.PushState<MapEraseBuildingsState>();
    }

    public void OnSellEnergyClick()
    { 
        // Selling goes to MapLogic, looked up from the FSM, instead of pushing a state.
        FSM.instance.GetState<MapLogic>().PlayerSellEnergy();
    }

    public void OnMenuClick()
    {
        FSM.instance.PushState<MenuState>();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetTutorialResearch(bool show)
    {
        tutorialArrow.position = researchButton.transform.position;
        tutorialArrow.gameObject.SetActive(show);
    }

    public void SetTutorialUpgrade(bool show)
    {
        tutorialArrow.position = upgradeButton.transform.position;
        tutorialArrow.gameObject.SetActive(show);
    }

    public void SetTutorialBuild(bool show)
    {
        tutorialArrow.position = buildButton.transform.position;
        tutorialArrow.gameObject.SetActive(show);
    }

    public void SetTutorialErase(bool show)
    {
        tutorialArrow.position = eraseButton.transform.position;
        tutorialArrow.gameObject.SetActive(show);
    }
}
