using UnityEngine;
using UnityEngine.UI;

public class RightPanelUI : MonoBehaviour, IEconomicAnyTimerListener
{
    #region References

    public PanelButton buttonShop;
    public PanelButton buttonBoost;
    public PanelButton buttonUpgrades;
    public PanelButton buttonReward;
    public PanelButton buttonRewardScience;
    
    #endregion

    #region Private variables

    // References
    private MapLogic logic;

    #endregion

    #region Lifecycle

    private void Start()
    {
        buttonShop.button.onClick.AddListener(() =>
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Shop);
        });

        buttonBoost.button.onClick.AddListener(() =>
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Boosts);
        });

        buttonUpgrades.button.onClick.AddListener(() =>
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Upgrades);
        });

        buttonReward.button.onClick.AddListener(() =>
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Offer, OfferType.Supply);
        });
        
        buttonRewardScience.button.onClick.AddListener(() =>
        {
            ToggleUI.Instance.Hide();
            ToggleUI.Instance.Show(ToggleUI.MenuTab.Offer, OfferType.Science);
        });
    }

    public void init(MapLogic logic)
    {
        this.logic = logic;
        
        logic.Entities.eCore.AddAnyTimerListener(this);
    }

    public void OnAnyTimer(EconomicEntity entity, TimerType type, int expiresAt)
    {
    }

    public void showBoostTimer(int time)
    {
        buttonBoost.Timer.SetActive(true);
    }
    
    public void hideBoostTimer()
    {
        buttonBoost.Timer.SetActive(false);
    }

    #endregion

    public void showMoneyOffer(bool show)
    {
        buttonReward.gameObject.SetActive(show);
    }
    
    public void showScienceOffer(bool show)
    {
        buttonRewardScience.gameObject.SetActive(show);
    }

    private void Update()
    {
        if (logic != null && logic.Entities.economic.GameEntity.timer.Shop1.HasTimer == false
        && logic.Entities.economic.GameEntity.timer.Upgrades.HasTimer == false
        )
        {
            if (logic.Entities.economic.GameEntity.shop.Options1.Count == 0)
            {
                buttonShop.button.interactable = false;
            }
            else
            {
                buttonShop.button.interactable = true;
            }
        }

        if (logic != null && logic.Entities.economic.GameEntity.timer.Upgrades.HasTimer == false)
        {
            if (logic.Entities.economic.GameEntity.upgrade.BasicUpgrades.Count == 0)
            {
                buttonUpgrades.button.interactable = false;
            }
            else
            {
                buttonUpgrades.button.interactable = true;
            }
        }
    }

    public void OnAnyTimer(GameEntity entity, TimerType type, int expiresAt)
    {
        showBoostTimer(entity.timer.Boost.ExpiresAt);
    }
}
