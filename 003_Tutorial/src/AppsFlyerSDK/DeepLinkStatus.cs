/*
 * The three outcomes of a deep link lookup: found, not found or error.
 */
namespace AppsFlyerSDK
{
    public enum DeepLinkStatus{FOUND,NOT_FOUND,ERROR}
}
