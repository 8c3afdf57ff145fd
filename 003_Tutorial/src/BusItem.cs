/*
 * Base row of the bus lists. Init fills the name, level, cost and currency visuals, optionally
 * shows a building icon, and subscribes once to money, energy and science changes through a
 * listener made by the map logic. Each change reruns CheckState, which compares the player's
 * amount of the row's currency with the cost and lets a subclass override the result. UpdateState
 * then swaps sprites and materials, but only when the state actually changes. Deinit, which also
 * runs on destroy, unsubscribes and destroys the listener.
 */
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class BusItem : MonoBehaviour, IAnyMoneyListener, IAnyEnergyListener, IAnyScienceListener, ITutorialListItem
{
    protected Sprite activeBack;
    public Sprite inactiveBack;
    public Sprite activeButton;
    public Sprite inactiveButton;
    public Sprite notAvailableButton;
    public Material activeMaterial;
    public Material inactiveMaterial;
    public Material notAvailableMaterial;
    public Image background;
    public Button button;
    public Button buttonHelp;
    public Image buttonImage;
    public GameObject buttonCurrencyImage;
    public TMP_Text buttonText;
    public TMP_Text nameText;
    public TMP_Text descriptionText;
    public TMP_Text costText;
    public BuildingIcon icon;

    /// <summary>
    /// The last applied state; UpdateState compares against it to skip repeated swaps.
    /// </summary>
    protected BusItemState _itemState;
    private Currency _currency;
    /// <summary>
    /// Cost stored by Init and used by every later CheckState.
    /// </summary>
    private EngNotation _cost;

    /// <summary>
    /// Created on the first Init and released in Deinit; a non-null value means the row is
    /// subscribed.
    /// </summary>
    private EconomicEntity _listener;
    private IMapLogicInfo _logic;

    public void Init(IMapLogicInfo logic, bool isAvailable, string name, string description, EngNotation cost,
        Currency currency, BuildingData data, bool initIcon, int level)
    {
        _logic = logic;
        // The level is appended after a space, so name Drill with level 3 reads "Drill 3".
        nameText.text = $"{name} {level}";
        descriptionText.text = description;

        costText.text = cost.ToString();
        _cost = cost;
        
        _currency = currency;
        // Money shows the button image alone, Research adds the currency image, and any other
        // currency, such as Energy, hides both.
        if (currency == Currency.Money)
        {
            buttonImage.enabled = true;
            buttonCurrencyImage.gameObject.SetActive(false);
        }
        else if (currency == Currency.Research)
        {
            buttonImage.enabled = true;
            buttonCurrencyImage.gameObject.SetActive(true);
        }
        else
        {
            buttonImage.enabled = false;
            buttonCurrencyImage.gameObject.SetActive(false);
        }
        
        // Only the button's interactable flag follows isAvailable; affordability is shown
        // separately through the item state.
        if(button != null)
            button.interactable = isAvailable;
        buttonText.text = Localization.Localize("common_next");

        if (initIcon && data != null)
        {
            icon.gameObject.SetActive(true);
            icon.Init(data, level);
            // A building smaller than 2 on both axes uses the 1x1 layout. A 1x2 or 2x2 building
            // uses the 2x2 layout.
            SetSize(data.size.x < 2 && data.size.y < 2
                ? new Point(1, 1)
                : new Point(2, 2));
        }
        else
        {
            icon.gameObject.SetActive(false);
        }

        // A second Init keeps the listener made from the first logic and adds no duplicate
        // subscriptions; only Deinit clears it.
        if (_listener == null)
        {
            _listener = logic.CreateEconomicListener();
            _listener.AddAnyMoneyListener(this);
            _listener.AddAnyEnergyListener(this);
            _listener.AddAnyScienceListener(this);
        }
        // Sets the starting look before any resource event arrives.
        CheckState(true);
    }

    public float GetHeight()
    {
        var rect = transform as RectTransform;
        // Returns 0 when the row has no RectTransform.
        return rect != null ? rect.rect.height : 0f;
    }

    protected void SetSize(Point size)
    {
        // Only x decides the layout. Size 1 keeps scale 1 with an x offset of -24; any other size
        // scales the background by 1.2 and uses an offset of -26.
        if (size.x == 1)
        {
            background.transform.localPosition = new Vector3(-24, background.transform.localPosition.y, 0);
            background.transform.localScale = Vector3.one;
            costText.transform.localPosition = new Vector3(-24, costText.transform.localPosition.y, 0);
            buttonImage.transform.localPosition = new Vector3(-24, buttonImage.transform.localPosition.y, 0);
        }
        else
        {
            background.transform.localPosition = new Vector3(-26, background.transform.localPosition.y, 0);
            background.transform.localScale = Vector3.one * 1.2f;
            costText.transform.localPosition = new Vector3(-26, costText.transform.localPosition.y, 0);
            buttonImage.transform.localPosition = new Vector3(-26, buttonImage.transform.localPosition.y, 0);
        }
    }

    protected void UpdateState(BusItemState state)
    {
        // A repeated call with the same state does nothing, so resource events that leave the
        // state unchanged skip all swaps.
        if (_itemState == state)
            return;

        _itemState = state;

        switch (_itemState)
        {
            case BusItemState.Active:
                // A null sprite or material leaves whatever is currently set.
                if (activeBack != null)
                    background.sprite = activeBack;
                if (activeButton != null)
                    button.image.sprite = activeButton;
                if (activeMaterial != null)
                    background.material = activeMaterial;
                break;

            case BusItemState.NotEnoughResources:
                if (inactiveBack != null)
                    background.sprite = inactiveBack;
                if (inactiveButton != null)
                    button.image.sprite = inactiveButton;
                if (inactiveMaterial != null)
                    background.material = inactiveMaterial;
                break;

            case BusItemState.NotAvailable:
                // In this case the background sprite is assigned even when inactiveBack is null.
                background.sprite = inactiveBack;
                if (notAvailableButton != null)
                    button.image.sprite = notAvailableButton;
                if (notAvailableMaterial != null)
                    background.material = notAvailableMaterial;
                break;

            default:
                // States not handled here go to subclasses through UpdateCustomState.
                UpdateCustomState(_itemState);
                break;
        }
    }

    protected virtual void UpdateCustomState(BusItemState state)
    {
    }

    public void Deinit()
    {
        icon.Deinit();
        // icon.Deinit runs on every call, but the listener part runs only once because it nulls
        // the field.
        if (_listener != null)
        {
            _listener.RemoveAnyMoneyListener(this);
            _listener.RemoveAnyEnergyListener(this);
            _listener.RemoveAnyScienceListener(this);
            _listener.Destroy();
            _listener = null;
        }
    }

    private void OnDestroy()
    {
        // A row already deinitialised skips Deinit, so icon.Deinit is not called again.
        if (_listener != null)
            Deinit();
    }

    private void CheckState(bool forceUpdate = false)
    {
        // Money rows read money and Energy rows read energy. Every other currency, including
        // Research, reads science.
        EngNotation money = (_currency == Currency.Money)
            ? _logic.GetPlayerMoney()
            : (_currency == Currency.Energy) 
                ? _logic.GetPlayerEnergy() 
                : _logic.GetPlayerScience();
        EngNotation cost = _cost;
        
        // Equal amounts count as enough: 150 money against a cost of 150 gives Active, while 149
        // gives NotEnoughResources.
        bool available = (money >= cost);
        
        BusItemState newState = available
            ? BusItemState.Active
            : BusItemState.NotEnoughResources;

        // Any non-Active custom state wins over affordability. The base CheckCustomState returns
        // Active, so plain rows depend on cost alone.
        if (CheckCustomState() != BusItemState.Active)
            newState = CheckCustomState();
        
        UpdateState(newState);
    }

    protected virtual BusItemState CheckCustomState()
    {
        return BusItemState.Active;
    }

    /// <summary>
    /// All three resource callbacks ignore their arguments and recheck the whole state.
    /// </summary>
    public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation max)
    {
        CheckState();
    }

    public void OnAnyEnergy(EconomicEntity entity, EngNotation value, bool overflow)
    {
        CheckState();
    }

    public void OnAnyScience(EconomicEntity entity, EngNotation value)
    {
        CheckState();
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }
}
