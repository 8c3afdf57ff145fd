public interface IAdWindow
{
    void UpdateAdButton(bool isReady);

    /// <summary>The ad button's state, as AdRewardedState last set it.</summary>
    WindowState State { get; }

    void SetState(WindowState state);
}

/// <summary>The state of a window's rewarded-ad button: no ad ready, an ad ready to watch, or watched.</summary>
public enum WindowState
{
    Locked,
    Unviewed,
    Viewed
}
