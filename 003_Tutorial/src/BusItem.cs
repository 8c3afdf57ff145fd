using WorldSimEngine;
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

    protected BusItemState _itemState;
    private Currency _currency;
    private EngNotation _cost;

    private EconomicEntity _listener;
    private IMapLogicInfo _logic;

    public void Init(IMapLogicInfo logic, bool isAvailable, string name, string description, EngNotation cost,
        Currency currency, BuildingData data, bool initIcon, int level)
    {
        _logic = logic;
        nameText.text = $"{name} {level}";
        descriptionText.text = description;

        costText.text = cost.ToString();
        _cost = cost;
        
        _currency = currency;
        if (currency == Currency.Money)
        {
            buttonImage.enabled = true;
            buttonCurrencyImage.gameObject.SetActive(false);
        }
        else if (currency == Currency.Experimental)
        {
            buttonImage.enabled = true;
            buttonCurrencyImage.gameObject.SetActive(true);
            var items = buttonImage.GetComponentsInChildren<ResearchIconSet>();
            var index = data != null ? data.Category.Index : -1;
            for (int i = 0; i < items.Length; i++)
            {
                items[i].gameObject.SetActive(i == index);
            }
        }
        else
        {
            buttonImage.enabled = false;
            buttonCurrencyImage.gameObject.SetActive(false);
        }
        
        if(button != null)
            button.interactable = isAvailable;
        buttonText.text = DatabaseManager.Config.StaticSettings.uiSettings.strings["common_next"];

        if (initIcon && data != null)
        {
            icon.gameObject.SetActive(true);
            icon.Init(DatabaseManager.Config.GetBuildingIconPrefab(), data);
            icon.Show(DatabaseManager.Config.GetBuildingIconBoneConfig(data.resource.Address));
            SetSize(!data.Prototype.Resolve<BaseProtoComponent>().baseComponent.is2x2
                ? new Point(1, 1)
                : new Point(2, 2));
        }
        else
        {
            icon.gameObject.SetActive(false);
        }

        _listener = logic.Info.Entity;
        if (_listener != null)
            _listener.AddAnyMoneyListener(this);
    }

    protected void SetSize(Point size)
    {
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
        if (_itemState == state)
            return;

        _itemState = state;

        switch (_itemState)
        {
            case BusItemState.Active:
                if (activeBack != null)
                    background.sprite = activeBack;
                if (activeButton != null)
                    button.image.sprite = activeButton;
                if (activeMaterial != null)
                    background.material = activeMaterial;
                break;

            case BusItemState.Inactive:
                if (inactiveBack != null)
                    background.sprite = inactiveBack;
                if (inactiveButton != null)
                    button.image.sprite = inactiveButton;
                if (inactiveMaterial != null)
                    background.material = inactiveMaterial;
                break;

            case BusItemState.NotAvailable:
                background.sprite = inactiveBack;
                if (notAvailableButton != null)
                    button.image.sprite = notAvailableButton;
                if (notAvailableMaterial != null)
                    background.material = notAvailableMaterial;
                break;

            default:
                UpdateCustomState(_itemState);
                break;
        }
    }

    protected virtual void UpdateCustomState(BusItemState state)
    {
    }

    public void Deinit()
    {
        icon.Hide();
        if (_listener != null)
        {
            _listener.RemoveAnyMoneyListener(this);
            _listener = null;
        }
    }

    private void CheckState(bool forceUpdate = false)
    {
        EngNotation money = (_currency == Currency.Money)
            ? _listener.GetMoney()
            : (_currency == Currency.Energy) 
                ? _listener.GetEnergy() 
                : _listener.GetScience();
        EngNotation cost = _cost;
        if(icon.Ghost != null)
            icon.Ghost.ApplyCostModifiers(ref cost);
        
        bool available = (money >= cost);
        
        if(_listener.GetMoney() < cost)
            _logic.Lack = _logic.Lack | Currency.Money;
        if(_listener.GetEnergy() < cost)
            _logic.Lack = _logic.Lack | Currency.Energy;
        if(_listener.GetScience() < cost)
            _logic.Lack = _logic.Lack | Currency.Experimental;
        BusItemState newState = (available && !_logic.HasPenalty)
            ? ((_logic.Lock == LockComponent.LockState.Guest) ? BusItemState.NotAvailable : BusItemState.Active)
            : BusItemState.Inactive;

        if (CheckCustomState() != BusItemState.Active)
            newState = CheckCustomState();
        
        UpdateState(newState);
    }

    protected virtual BusItemState CheckCustomState()
    {
        return BusItemState.Active;
    }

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
