using System;
using UnityEngine;

[Serializable]
public class PlayerPreferences : ScriptableObject
{
    public bool animationEnabled;
    public bool animatedBuildings;

    /// <summary>Days after the first start from which the remote library's preferences apply.</summary>
    public float installTime;
    /// <summary>Seconds between two interstitial ads (Global.showAds adds 10 to 50 s at random).</summary>
    public float adBetweenShow;
    /// <summary>Seconds that Global.activateHighFps keeps the high frame rate.</summary>
    public float deactivateHighFpsInsconds;
    /// <summary>Names of outside skins; kept in PlayerPrefs when the remote config leaves them out.</summary>
    public string externalSkibsNames;
    /// <summary>Set on preferences that came from the remote config.</summary>
    public bool restart;
    /// <summary>The library's preferences that apply once installTime has passed.</summary>
    public bool saveOnInstallTime;
    /// <summary>The library's preferences that apply from the first start.</summary>
    public bool saveOnFirstStart;
}
