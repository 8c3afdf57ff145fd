using System;
using UnityEngine;

/// <summary>
/// The set of player preferences shipped in Resources ("Remote/RemoteConfigLibrary"), from which Global picks the
/// ones that apply by install time or first start.
/// </summary>
[Serializable]
public class ConfigLibrary : ScriptableObject
{
    public PlayerPreferences[] playerPreferences = new PlayerPreferences[0];
}
