/*
 * Appearance hints for a user report: normal, landscape, portrait or large.
 */
namespace Unity.Cloud.UserReporting {
public enum UserReportAppearanceHint {
    Normal,
    Landscape,
    Portrait,
    Large
}
}
