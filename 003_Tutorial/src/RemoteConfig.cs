/*
 * Serializable remote config holding one PlatformConfig each for ios and google, each with
 * min_version and interstitial.
 */
using System;

[Serializable]
public class RemoteConfig
{
    public PlatformConfig ios;
    public PlatformConfig google;
}

[Serializable]
public class PlatformConfig
{
    public string min_version;
    public int interstitial;
}
