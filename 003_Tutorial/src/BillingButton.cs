/*
 * Turns a button click into an in-app purchase. Awake makes sure a Button exists and routes its
 * clicks to onButtonClick. That handler picks the product id, records a store click through
 * Analytics and asks Iaps to start the purchase. Init stores an optional custom id that overrides
 * PredefinedProductID for clicks, and fills the price label from the predefined product when the
 * label is empty.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using static Analytics;
using TMPro;
using UnityEngine.Purchasing;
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
        // A missing Button is added so onClick and the purchase listener always have a target;
        // Awake must run before onClick is read.
        if (_button == null) _button = gameObject.AddComponent<Button>();
        if (_button)
            _button.onClick.AddListener(onButtonClick);
        _text = GetComponentInChildren<TMP_Text>();
    }
    public TMP_Text GetText()
    {
        return _text;
    }
    void onButtonClick()
    {
        // A non-empty custom id from Init wins; otherwise the inspector's PredefinedProductID is
        // used, so Init(null) falls back to it.
        var effectiveProductId = String.IsNullOrEmpty(customProductId) ? PredefinedProductID : customProductId;
        Debug.Log("Click on BillingButton with productID: " + effectiveProductId);

        if (!string.IsNullOrEmpty(effectiveProductId))
        {
            try
            {
                var product = Iaps.GetProduct(effectiveProductId);
                if (product != null)
                {
                    // The click is reported with the store's localized price and currency code
                    // before the purchase is started.
                    Analytics.StoreItemClick(storeId, effectiveProductId, product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
                    if (!string.IsNullOrEmpty(customProductId))
                    {
                        Iaps.initiatePurchase(product);
                        return;
                    }

                    Iaps.initiatePurchase(product);
                }
                else
                {
                    Debug.LogError(String.Format("CodelessIAPButton.OnClick: FAIL. Cannot purchase, product not found: {0}", effectiveProductId));
                }
            }
            catch (Exception)
            {
                Debug.LogError("CodelessIAPButton.OnClick: FAIL. Exception in parsing of purchase data. productId: " + effectiveProductId);
                // The error is logged and the exception still propagates to the caller of the
                // click handler.
                throw;
            }
        }
        else
        {
            // Reached only when neither id is set; nothing is purchased.
            Debug.LogError("There is no current store listener");
        }
    }
    public Button.ButtonClickedEvent onClick => _button.onClick;

    public void Init([Optional] string productId)
    {
        customProductId = productId;

        // The label is filled only while it is empty, so a price already shown is kept; the lookup
        // in getProduct uses PredefinedProductID, not the productId argument.
        if (null == TextPrice.text || TextPrice.text.Equals(""))
        {
            if (getProduct() != null)
            {
                var p = getProduct();
                if (p != null)
                {
                    var price = p.metadata.localizedPriceString;
                    TextPrice.text = price;
                }
                else
                {
                    Debug.LogWarning("BillingButtton.getProduct: NULL from CodelessIAPStoreListener!");
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(productId))
                {
                    TextPrice.text = "";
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
        return Iaps.GetProduct(PredefinedProductID);
    }
}
