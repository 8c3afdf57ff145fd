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

    /// <summary>"Level n", or "Level n/max" when the upgrade has a last level.</summary>
    public static string GetUpgradeLevel(int level, int maxLevel = -1)
    {
        if (maxLevel >= 0)
            return LocalizeAndReplace("upgrade_level_max", "{level}", level.ToString()).Replace("{max}", maxLevel.ToString());
        return LocalizeAndReplace("upgrade_level", "{level}", level.ToString());
    }

    /// <summary>The text of locID with its {percent} given as a fraction, e.g. 0.05 as "5%".</summary>
    public static string GetWithAddedPercent(string locID, float percent)
    {
        return LocalizeAndReplace(locID, "{percent}", DoubleToPercent(percent));
    }

    public static string PlusPercent(int percent)
    {
        return "+" + percent + "%";
    }

    public static string GetBankOfficesUpgradePercent(int percent)
    {
        return LocalizeAndReplace("bank_offices_upgrade_percent", "{percent}", PlusPercent(percent));
    }

    public static string GetBuildingsBoost(int percent, float durationSeconds)
    {
        return LocalizeAndReplace("buildings_boost", "{percent}", PlusPercent(percent))
            .Replace("{minutes}", Mathf.RoundToInt(durationSeconds / 60f).ToString());
    }

    /// <summary>The offices' income bonus that a multiplier gives, e.g. 1.05 as "+5%".</summary>
    public static string GetBankCurrentOfficesUpgrade(float multiplier)
    {
        return LocalizeAndReplace("bank_current_offices_upgrade", "{percent}", "+" + DoubleToPercent(multiplier - 1.0));
    }

    /// <summary>A building's name is the text whose key is the building's name.</summary>
    public static string GetBuildingName(string name)
    {
        return Localize(name);
    }

    /// <summary>What a building of the type does, with its production and its lifetime in seconds.</summary>
    public static string GetBuildingDescription(BuildingType type, string name, EngNotation production, int lifetime)
    {
        return LocalizeAndReplace("building_description_" + type, "{production}", production.ToString())
            .Replace("{lifetime}", lifetime.ToString());
    }

    public static string GetUpgradeName(BuildingType buildingType, UpgradeData data)
    {
        return Localize("upgrade_" + data.Id);
    }

    /// <summary>What the upgrade does per level, with its modifier.</summary>
    public static string GetUpgradeDescription(BuildingType buildingType, UpgradeData data)
    {
        return LocalizeAndReplace("upgrade_description_" + data.Id, "{modifier}", data.modifier.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static string GetResearchName(ResearchData data)
    {
        return Localize("research_" + data.Id);
    }

    /// <summary>The building that the research unlocks; the research's own name when it unlocks none.</summary>
    public static string GetResearchDescription(ResearchData data, BuildingData buildingData)
    {
        return LocalizeAndReplace("research_description", "{name}",
            buildingData != null ? GetBuildingName(buildingData.name) : GetResearchName(data));
    }

    /// <summary>A fraction as a whole percent, e.g. 0.05 as "5%".</summary>
    private static string DoubleToPercent(double value)
    {
        return Math.Round(value * 100.0) + "%";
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
            case SystemLanguage.German:
                return Language.de;
            case SystemLanguage.French:
                return Language.fr;
            case SystemLanguage.Spanish:
                return Language.es;
            case SystemLanguage.Portuguese:
                return Language.pt;
            case SystemLanguage.Italian:
                return Language.it;
            default:
                return Language.en;
        }
    }

    public static Language DetectLanguage()
    {
        return ConvertFromSystemLanguage(Application.systemLanguage);
    }
}
