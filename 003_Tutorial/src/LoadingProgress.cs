/// <summary>
/// Bit flags for loading steps, so several can be set and tested together.
/// </summary>
[System.Flags]
public enum LoadingProgress {
    None = 0,
    Data = 1 << 0,
    Sound = 1 << 1,
    Video = 1 << 2,
    Firebase = 1 << 3,

    /// <summary>
    /// AllButVideo is 1 + 2 + 8 = 11; All adds Video's 4 for 15.
    /// </summary>
    AllButVideo = 1 << 0 | 1 << 1 | 1 << 3,
    All = 1 << 0 | 1 << 1 | 1 << 2 | 1 << 3,
}
