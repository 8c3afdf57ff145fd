using UnityEngine;

/// <summary>
/// The on-screen marks that an ad kind could not be loaded: Ads activates a mark when a load fails and deactivates
/// it once an ad of that kind is loaded. Optional: Ads does nothing when no AdsView is in the scene.
/// </summary>
public class AdsView : MonoBehaviour
{
    public static AdsView Instance { get; private set; }

    public GameObject rewardedMark;
    public GameObject interstitialMark;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void SetRewardedActive() => rewardedMark.SetActive(true);

    public void SetRewardedInactive() => rewardedMark.SetActive(false);

    public void SetInterstitialActive() => interstitialMark.SetActive(true);

    public void SetInterstitialInactive() => interstitialMark.SetActive(false);
}
