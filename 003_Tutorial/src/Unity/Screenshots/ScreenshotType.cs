/*
 * The format of screenshot data: raw, or PNG encoded.
 */
namespace Unity.Screenshots {
public enum ScreenshotType {
    Raw,
    Png
}
}
