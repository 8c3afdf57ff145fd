// Stand-in for the AppsFlyer SDK: the listener for install-attribution (conversion) data, each callback with a JSON string.
namespace AppsFlyerSDK
{
    public interface IAppsFlyerConversionData
    {
        void onConversionDataSuccess(string conversionData);
        void onConversionDataFail(string error);
        void onAppOpenAttribution(string attributionData);
        void onAppOpenAttributionFailure(string error);
    }
}
