/*
 * Callbacks that receive a receipt validation result string, or an error string instead.
 */
namespace AppsFlyerSDK {
    public interface IAppsFlyerValidateReceipt {
        void didFinishValidateReceipt(string result);
        void didFinishValidateReceiptWithError(string error);
    }
}
