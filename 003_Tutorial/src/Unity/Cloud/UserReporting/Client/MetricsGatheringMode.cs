/*
 * Whether metrics are gathered automatically, gathered manually, or not gathered at all.
 */
namespace Unity.Cloud.UserReporting.Client {
public enum MetricsGatheringMode {
    Automatic,
    Manual,
    Disabled
}
}
