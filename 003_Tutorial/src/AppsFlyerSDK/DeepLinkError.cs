/*
 * The four kinds of error that a deep link result can carry.
 */
namespace AppsFlyerSDK {

    public enum DeepLinkError {TIMEOUT,NETWORK,HTTP_STATUS_CODE,UNEXPECTED}
}
