public enum ShowAdsResult {
    Failed,
    Skipped,
    Finished
}
