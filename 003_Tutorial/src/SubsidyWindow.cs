using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using BradetroPlatform;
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
    }

    public void OnCancelClick()
    {
    }

    public void OnAdClick()
    {
    }

    public void UpdateAdButton(bool isReady)
    {
    }

    public void Init(OfferItem ad, OfferItem rew1, OfferItem rew2, OfferItem rew3)
    {
    }
}
