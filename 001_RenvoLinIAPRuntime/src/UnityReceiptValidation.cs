using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RenvoLin.IAP.Runtime
{
    /// <summary>
    /// Validates the receipt of a store purchase on the validation server. When the server gives no verdict
    /// (it can't be reached, or answers nothing), the callback gets CantValidate.
    /// </summary>
    public static class UnityReceiptValidation
    {
        public static void ValidateByStore(Product product, Action<ResultPurchaseValidation> callback, bool isSubscription)
        {
            new IAPServerValidation().Validate(product, "", Application.version, isSubscription,
                result => callback(result ?? ResultPurchaseValidation.CantValidate));
        }
    }
}
