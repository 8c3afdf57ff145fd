using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Purchasing;
using Analytics;

public class BillingButton : MonoBehaviour
{
    public StoreId storeId;

    [HideInInspector]
    public string PredefinedProductID;

    public TMP_Text TextPrice;

    Button _button;
    TMP_Text _text;
    string customProductId;

    void Awake()
    {
        _button = GetComponent<Button>();
        if (_button)
            _button.onClick.AddListener(onClick2);
        _text = GetComponentInChildren<TMP_Text>();
    }
    public TMP_Text GetText()
    {
        return _text;
    }
    void onClick2()
    {
        var m_productId = String.IsNullOrEmpty(customProductId) ? PredefinedProductID : customProductId;
        Log.Info(this, "Click on BillingButton with productID: " + m_productId);

        if (!string.IsNullOrEmpty(m_productId))
        {
            storeId = !string.IsNullOrEmpty(customProductId) ? StoreId.overlay : storeId;

            try
            {
                var product = CodelessIAPStoreListener.Instance.StoreController.products.WithID(m_productId);
                if (product != null)
                {
                    if (!string.IsNullOrEmpty(customProductId))
                    {
                        CodelessIAPStoreListener.Instance.InitiatePurchase(m_productId, type: PaymentType.OfferWall);
                        return;
                    }

                    CodelessIAPStoreListener.Instance.InitiatePurchase(m_productId);
                }
                else
                {
                    Log.Error(this, String.Format("CodelessIAPButton.OnClick: FAIL. Cannot purchase, product not found: {0}", m_productId));
                }
            }
            catch (Exception)
            {
                Log.Error(this, "CodelessIAPButton.OnClick: FAIL. Exception in parsing of purchase data. productId: " + m_productId);
                throw;
            }
        }
        else
        {
            Log.Error(this, "There is no current store listener");
        }
    }
    public Button.ButtonClickedEvent onClick => _button.onClick;

    public void Init([Optional] string productId)
    {
        customProductId = productId;

        if (null == TextPrice.text || TextPrice.text.Equals(""))
        {
            if (CodelessIAPStoreListener.hasSavedProduct)
            {
                var p = getProduct();
                if (p != null)
                {
                    var price = p.metadata.localizedPriceString;
                    TextPrice.text = price;
                }
                else
                {
                    Log.Warning(this, "BillingButtton.getProduct: NULL from CodelessIAPStoreListener!");
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(productId))
                {
                    TextPrice.text = "";
                    CodelessIAPStoreListener.Instance.discountRegisterListener(productId, TextPrice);
                }
            }
        }
    }

    public void Deinit()
    {
    }

    public string GetProductID()
    {
        return PredefinedProductID;
    }

    public Product getProduct()
    {
        return CodelessIAPStoreListener.Instance.StoreController.products.WithID(PredefinedProductID);
    }
}
