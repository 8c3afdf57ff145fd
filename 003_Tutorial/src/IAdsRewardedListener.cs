/// <summary>
/// Callbacks for a rewarded ad by id: finished with a result, rewarded, ready.
/// </summary>
public interface IAdsRewardedListener
{
    void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult);
    void OnRewardedAdsDidReward(string id);
    void OnRewardedAdsReady(string id);
}
