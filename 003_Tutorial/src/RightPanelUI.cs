/*
 * Right-side panel whose buttons open the bank, boost, upgrade and subsidy states, and which shows
 * the boost timer. init registers it as a timer listener through a new economic entity, and
 * UnSubscribe destroys that entity.
 */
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
    private EconomicEntity _listener;

    #endregion

    #region Lifecycle

    /// <summary>
    /// Relies on each PanelButton's Awake having set button first; Unity runs Awake before Start
    /// for active objects.
    /// </summary>
    private void Start()
    {
        buttonShop.button.onClick.AddListener(() =>
        {
            OnShopClick();
        });

        buttonBoost.button.onClick.AddListener(() =>
        {
            OnBoostClick();
        });

        buttonUpgrades.button.onClick.AddListener(() =>
        {
            OnUpgradesClick();
        });

        buttonReward.button.onClick.AddListener(() =>
        {
            OnRewardClick(false);
        });
        
        buttonRewardScience.button.onClick.AddListener(() =>
        {
            OnRewardClick(true);
        });
    }

    public void OnShopClick()
    {
        FSM.instance.PushState<BankState>();
    }

    public void OnBoostClick()
    {
        FSM.instance.PushState<Bank3State>();
    }

    public void OnUpgradesClick()
    {
        FSM.instance.PushState<Bank2State>();
    }

    /// <summary>Opens the subsidy popup for the money offer, or for the science offer.</summary>
    public void OnRewardClick(bool science)
    {
        // The flag is set before the push, so SubsidyState already has it when it is entered.
        FSM.instance.GetState<SubsidyState>().science = science;
        FSM.instance.PushState<SubsidyState>();
    }

    public void init(MapLogic logic)
    {
        this.logic = logic;
        
        // A dedicated entity carries the listener, so UnSubscribe can drop the subscription by
        // destroying that one entity.
        _listener = logic.getEconomicContext().CreateEntity();
        _listener.AddEconomicAnyTimerListener(this);
    }

    public void UnSubscribe()
    {
        // The null-conditional call makes a second call, or a call before init, do nothing.
        _listener?.Destroy();
        _listener = null;
        logic = null;
    }

    public void OnAnyTimer(EconomicEntity entity, TimerType type, int expiresAt)
    {
        // Only timers on entities with a buildings boost show the boost timer.
        if (entity.hasBuildingsBoost)
        {
            showBoostTimer(expiresAt);
        }
    }

    public void showBoostTimer(int time)
    {
        // This only activates the timer object; TimerText is not set here.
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
    }

    /// <summary>
    /// This overload shows the timer for any game entity and uses the entity's own expiry.
    /// </summary>
    public void OnAnyTimer(GameEntity entity, TimerType type, int expiresAt)
    {
        showBoostTimer(entity.timer.expiresAt);
    }
}
