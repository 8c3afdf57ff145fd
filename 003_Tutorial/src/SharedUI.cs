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
        var entities = GameSystem.EntitiesContext.scene.SelectedEntity;

        if (entities.Count == 0)
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Market);
        }
        else
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Upgrade);
        }
    }

    public void OnOpenUpgradeClick()
    {
        if (ToggleUI.Instance.upgradeUI.GetButtonActiveSelf())
        {
            GameSystem.Instance.Entities.economic.GameEntity.SetTutorialStep(
                EconomicGameData.Step.BuyFirstUpgradeOption);
        }

        ToggleUI.Instance.Hide();
        ToggleUI.Instance.Show(ToggleUI.MenuTab.Upgrades);
    }

    public void OnOpenResearchClick()
    {
        ToggleUI.Instance.Hide();
        ToggleUI.Instance.Show(ToggleUI.MenuTab.Research);
    }

    public void OnOpenEraseClick()
    {
        GameSystem.EntitiesContext.scene.ReplaceSelectedEntity(GameEntity.Empty);

        ToggleUI.Instance.Hide();
        ToggleUI.Instance.Show(ToggleUI.MenuTab.Erase);
    }

    public void OnSellEnergyClick()
    { 
        ToggleUI.Instance.Hide();
    }

    public void OnMenuClick()
    {
        ToggleUI.Instance.Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetTutorialResearch(bool show)
    {
        if (show)
        {
            if (GameSystem.EntitiesContext.gameData.HasDialogueData == false ||
                GameSystem.EntitiesContext.gameData.DialogueData.ResearchComplete == false)
            {
                tutorialArrow.gameObject.SetActive(show);
            }
        }
        else
        {
            tutorialArrow.gameObject.SetActive(show);
        }
    }

    public void SetTutorialUpgrade(bool show)
    {
        if (show)
        {
            if (GameSystem.EntitiesContext.economic.HasGameData &&
                (GameSystem.EntitiesContext.economic.GameData.TutorialStep == EconomicGameData.Step.BuyFirstUpgradeOption ||
                 GameSystem.EntitiesContext.economic.GameData.TutorialStep == EconomicGameData.Step.BuyNextUpgradeOption ||
                 GameSystem.EntitiesContext.economic.GameData.TutorialStep == EconomicGameData.Step.BuyFinalUpgradeOption))
            {
                tutorialArrow.gameObject.SetActive(show);
            }
        }
        else
        {
            tutorialArrow.gameObject.SetActive(show);
        }
    }

    public void SetTutorialBuild(bool show)
    {
        if (show & GameSystem.EntitiesContext.tutorial.isBuild)
        {
            tutorialArrow.gameObject.SetActive(show);
        }
    }

    public void SetTutorialErase(bool show)
    {
        if (show & GameSystem.EntitiesContext.tutorial.isErase)
        {
            tutorialArrow.gameObject.SetActive(show);
        }
    }
}
