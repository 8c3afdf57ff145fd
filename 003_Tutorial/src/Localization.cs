using System;
using UnityEngine;

public static class Localization
{
    public static int listenersCount;
    public static Action OnLanguageChanged;


    public static void Init()
    {
    }

    public static string Localize(string key)
    {
        return null;
    }

    public static string LocalizeAndReplace(string id, string key, string value)
    {
        return null;
    }

    public static string GetUpgradeLevel(int level, int maxLevel = -1)
    {
        return null;
    }

    public static string GetWithAddedPercent(string locID, float percent)
    {
        return null;
    }

    public static string PlusPercent(int percent)
    {
        return null;
    }

    public static string GetBankOfficesUpgradePercent(int percent)
    {
        return null;
    }

    public static string GetBuildingsBoost(int percent, float durationSeconds)
    {
        return null;
    }

    public static string GetBankCurrentOfficesUpgrade(float multiplier)
    {
        return null;
    }

    public static string GetBuildingName(string name)
    {
        return null;
    }

    public static string GetBuildingDescription(BuildingType type, string name, EngNotation production, int lifetime)
    {
        return null;
    }

    public static string GetUpgradeName(BuildingType buildingType, UpgradeData data)
    {
        return null;
    }

    public static string GetUpgradeDescription(BuildingType buildingType, UpgradeData data)
    {
        return null;
    }

    public static string GetResearchName(ResearchData data)
    {
        return null;
    }

    public static string GetResearchDescription(ResearchData data, BuildingData buildingData)
    {
        return null;
    }

    private static string DoubleToPercent(double value)
    {
        return null;
    }

    public static void ChangeLanguage(Language lang)
    {
    }

    public static void AddLanguageListener(Action listener)
    {
    }

    public static void RemoveLanguageListener(Action listener)
    {
    }

    public static Language ConvertFromSystemLanguage(SystemLanguage lang)
    {
        return default;
    }

    public static Language DetectLanguage()
    {
        return default;
    }
}
