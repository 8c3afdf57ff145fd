/*
 * Drives one skin offer in the bank. Init stores the store product, shows its localized price and
 * any discount badge, then SetSkinState switches the purchase button, the bought and not-bought
 * images and the green and grey buttons for one of three cases.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

public class BankSkinButton : MonoBehaviour
{
    public BillingButton billingButton;
    
    public GameObject buyButton;
    public TMP_Text descriptionText;
    public GameObject greenButton;

    public GameObject greyButton;
    
    public GameObject discountGameObject;
    public TMP_Text discountText;
    
    public GameObject boughtImage;
    public GameObject notBoughtImage;

    private SkinButtonState _state;
    private Product _product;

    public void Init(Product product, string description, string productName, int discount, SkinButtonState state)
    {
        var price = product.metadata.localizedPriceString;
        
        _product = product;
        
        descriptionText.text = $"{price}";
        
        // A zero discount leaves the badge as it was, because Init never hides it, unlike
        // SetDiscount.
        if (discount != 0)
        {
            discountGameObject.gameObject.SetActive(true);
            discountText.text = $"-{discount}%";    
        }
        
        SetSkinState(state);
    }

    public void SetDiscount(int discount)
    {
        // Toggles the badge both ways, so a discount of 0 hides an earlier one; a discount of 15
        // shows "-15%".
        discountGameObject.gameObject.SetActive(discount != 0);
        if (discount != 0)
            discountText.text = $"-{discount}%";
    }

    public void SetSkinState(SkinButtonState state)
    {
        _state = state;
        
        switch (state)
        {
            // Active shows the bought image but hides the purchase button, leaving only the grey
            // button.
            case SkinButtonState.Active:
                Debug.Log("what???");
                billingButton.gameObject.SetActive(false);
                
                boughtImage.SetActive(true);
                notBoughtImage.SetActive(false);
                
                greenButton.SetActive(false);
                greyButton.SetActive(true);
                break;
            
            // Bought keeps the purchase button visible and switches to the green button.
            case SkinButtonState.Bought:
                billingButton.gameObject.SetActive(true);

                boughtImage.SetActive(true);
                notBoughtImage.SetActive(false);

                greenButton.SetActive(true);
                greyButton.SetActive(false);
                break;

            // Every other state value counts as not bought.
            default:
                billingButton.gameObject.SetActive(true);

                boughtImage.SetActive(false);
                notBoughtImage.SetActive(true);

                greenButton.SetActive(false);
                greyButton.SetActive(true);
                break;
        }
    }
}
