public enum ShowAdsResult {
    /// <summary>No result yet: the ad has not been shown.</summary>
    None = -1,
    Failed,
    Skipped,
    Finished
}
