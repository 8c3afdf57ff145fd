/*
 * The subsidy window: Init looks up SubsidyState, shows the ad reward and fills the three offer
 * buttons, and the cancel and ad buttons call back into that state. As an IAdWindow it stores the
 * ad state given to SetState and reports whether the ad button should be ready.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;

public class SubsidyWindow : MonoBehaviour, IAdWindow
{
    public TMP_Text descText;
    public TMP_Text moneyText;
    public Image manImage;
    public Image womanImage;
    public SimpleButton adButton;
    public Image resourceImage;
    public OfferInappButton offerButton1;
    public OfferInappButton offerButton2;
    public OfferInappButton offerButton3;
    public Image closeButton1;
    public TMP_Text closeButton2;
    SubsidyState _state;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void setAdButtonState(bool enabled)
    {
    }

    IEnumerator coroShow()
    {
        yield return null;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnCancelClick()
    {
        // _state is set by Init, so these handlers need Init to have run first.
        _state.OnCancelClick();
    }

    public void OnAdClick()
    {
        _state.OnAdClick();
    }

    private WindowState _adState;

    public WindowState State => _adState;

    public void SetState(WindowState state)
    {
        _adState = state;
        // The ad counts as ready only in the Unviewed state.
        UpdateAdButton(state == WindowState.Unviewed);
    }

    public void UpdateAdButton(bool isReady)
    {
        setAdButtonState(isReady);
    }

    public void Init(OfferItem ad, OfferItem rew1, OfferItem rew2, OfferItem rew3)
    {
        _state = FSM.instance.GetState<SubsidyState>();
        moneyText.text = ad.reward.ToString();
        offerButton1.init(rew1);
        offerButton2.init(rew2);
        offerButton3.init(rew3);
    }
}
