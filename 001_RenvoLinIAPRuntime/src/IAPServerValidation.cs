/*
 * Builds a purchase-validation request from a Unity IAP product and sends it to a fixed server.
 * Validate collects the receipt, the product id, an advertising id read from PlayerPrefs, a vendor
 * id, the bundle identifier and the current UTC time into a RequestModel. It then hands the model
 * to ProcessServerValidationRequest, which posts it and later calls the callback with the parsed
 * reply.
 */
using RenvoLin.IAP.Runtime.Utility;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Serialization;

namespace RenvoLin.IAP.Runtime
{
    public class IAPServerValidation
    {
        private const string ServerAddress = "https://purchase-validation.example/";
        private const string IdfaPrefsKey = "IDFA";

        public static void Initialize()
        {
        }

        public void Validate(Product product, string appsflyer_id, string appVersion, bool isSubscription,
            Action<ResultPurchaseValidation> callback)
        {
            string reciept = product.receipt;

            string idfa = GetIDFA();
            string idfv = GetVendorId();

            ProcessServerValidationRequest processor = new ProcessServerValidationRequest(ServerAddress, new RequestModel()
            {
                idfa = idfa,
                idfv = idfv,
                reciept = reciept,
                productId = product.definition.id,
                bundleID = Application.identifier,
                timestamp = TimeUtility.GetCurrentUTCTime(),
                appVersion = appVersion,
                Subscription = isSubscription,
                appsflyer_id = appsflyer_id
            });
            // Returns at once; the callback runs later, once the web request completes.
            processor.SendRequest(callback);
        }
        private string GetIDFA()
        {
            return PlayerPrefs.GetString(IdfaPrefsKey);
        }

        private string GetVendorId()
        {
            return "";
        }
    }
}
