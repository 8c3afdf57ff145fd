using System;
using UnityEngine;

public static class Localization
{
    public static int listenersCount;
    public static Action OnLanguageChanged;

    private const string PP_LANGUAGE = "LANGUAGE";
    private static LocalizationItemsSO _items;

    /// <summary>The chosen language: the stored choice, else the system's.</summary>
    public static Language CurrentLanguage { get; private set; } = Language.en;

    /// <summary>Takes the texts of the current profile's database (StaticDatabase.localization, after its Init).</summary>
    public static void Init()
    {
        Init(FSM.instance.database.localization);
    }

    public static void Init(LocalizationItemsSO items)
    {
        _items = items;
        CurrentLanguage = Enum.TryParse(PlayerPrefs.GetString(PP_LANGUAGE, ""), out Language saved)
            ? saved
            : DetectLanguage();
    }

    public static string Localize(string key)
    {
        if (string.IsNullOrEmpty(key) || _items == null)
            return key;

        return _items.Localize(key, CurrentLanguage);
    }

    public static string LocalizeAndReplace(string id, string key, string value)
    {
        return Localize(id).Replace(key, value);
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
        return "+" + percent + "%";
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
        CurrentLanguage = lang;
        PlayerPrefs.SetString(PP_LANGUAGE, lang.ToString());
        OnLanguageChanged?.Invoke();
    }

    public static void AddLanguageListener(Action listener)
    {
        OnLanguageChanged += listener;
        listenersCount++;
    }

    public static void RemoveLanguageListener(Action listener)
    {
        OnLanguageChanged -= listener;
        listenersCount--;
    }

    public static Language ConvertFromSystemLanguage(SystemLanguage lang)
    {
        switch (lang)
        {
            case SystemLanguage.Russian:
                return Language.ru;
            default:
                return Language.en;
        }
    }

    public static Language DetectLanguage()
    {
        return ConvertFromSystemLanguage(Application.systemLanguage);
    }
}
