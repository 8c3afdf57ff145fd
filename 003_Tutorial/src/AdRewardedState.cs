/*
 * Binds one rewarded placement to an ad window. Init locks the window and unlocks it when Ads
 * reports a ready ad. On a reward or a finished show it marks the window Viewed and runs the
 * reward callback, and Deinit must follow to unregister the listener.
 */
using System;

public class AdRewardedState : IAdsRewardedListener
{
    protected string placementId;

    private IAdWindow _window;
    private Action _addRewardCallback;

    public AdRewardedState(string placementId)
    {
        this.placementId = placementId;
    }

    public void Init(IAdWindow window, Action addRewardCallback)
    {
        _window = window;
        _addRewardCallback = addRewardCallback;

        _window.SetState(WindowState.Locked);
        updateButton();
        Ads.AddListener(this);
    }

    public void Deinit()
    {
        Ads.RemoveListener(this);
        _window = null;
        _addRewardCallback = null;
    }

    public void ShowAd()
    {
        Ads.ShowRewarded(placementId);
    }

    public void OnRewardedAdsDidReward(string id)
    {
        // Ads broadcasts each event to all listeners, so events for other placements are ignored
        // here.
        if (id != placementId) return;
        if (_window == null) return;
        _window.SetState(WindowState.Viewed);
        _addRewardCallback();
    }

    private void updateButton()
    {
        // A ready ad turns Locked into Unviewed but leaves Viewed as it is; when no ad is ready,
        // any state becomes Locked.
        if (Ads.IsRewardedReady(placementId) == true)
        {
            if (_window.State == WindowState.Locked)
                _window.SetState(WindowState.Unviewed);
        }
        else
        {
            if (_window.State != WindowState.Locked)
                _window.SetState(WindowState.Locked);
        }
    }

    public void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult)
    {
        if (id != placementId) return;
        if (_window == null) return;
        switch (showResult)
        {
            case ShowAdsResult.Skipped:
                return;
            case ShowAdsResult.Failed:
                return;
            default:
                // The reward event may already have set Viewed and paid out, and in the editor
                // both events fire in turn, so this guard pays the reward only once.
                if (_window.State == WindowState.Viewed) return;
                _window.SetState(WindowState.Viewed);
                _addRewardCallback();
                break;
        }
    }

    public void OnRewardedAdsReady(string id)
    {
        if (_window != null) updateButton();
    }
}
