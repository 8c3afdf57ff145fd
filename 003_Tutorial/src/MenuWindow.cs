using UnityEngine;

/// <summary>The main menu's window: the skin buttons and the menu's buttons, which hand on to MenuState.</summary>
public class MenuWindow : MonoBehaviour
{
    public BankSkinButton skin1Button;
    public BankSkinButton skin2Button;
    public BankSkinButton skin3Button;

    private MenuState _state;

    public void Awake()
    {
        _state = FSM.instance.GetState<MenuState>();
    }

    public void Init(bool show)
    {
        gameObject.SetActive(show);
    }

    public void DeInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>Shows each skin's state; the third skin's button also shows its discount and its product.</summary>
    public void UpdateSkinButtons(SkinButtonState skin1, SkinButtonState skin2, SkinButtonState skin3, int discount,
        string productName)
    {
        skin1Button.SetSkinState(skin1);
        skin2Button.SetSkinState(skin2);
        skin3Button.SetSkinState(skin3);
        skin3Button.SetDiscount(discount);
        if (!string.IsNullOrEmpty(productName))
            skin3Button.billingButton.PredefinedProductID = productName;
    }

    public void OnSetSkin(int value) => _state.OnSetSkin((SkinType)value);

    public void OnRateClick() => _state.RateClick();

    public void OnSupportClick() => _state.SupportClick();

    public void OnDiscordClick() => _state.DiscordClick();

    public void OnResetTutorClick() => _state.ResetTutor();

    public void OnResetProgressClick() => _state.ResetProgress();

    public void OnAscensionClick() => _state.Ascension();

    public void OnCloseClick() => FSM.instance.PopState();
}
