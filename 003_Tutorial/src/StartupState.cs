/*
 * Runs the start screen state: on entry it shows the UI, lists the player profiles, builds the
 * language items and initialises ads. The window's profile buttons call the *Click methods here.
 * Each one changes fsm.profiles and then calls ShowProfiles, so the dropdown and name field show
 * the new current profile. Language items are built on the first entry and kept in _languages;
 * later entries reuse them as they are.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

public class StartupState : GameState<StartupUI>
{
    public IStateLoader loader;
    private readonly List<LanguageItem> _languages = new List<LanguageItem>();

    protected override void OnEntered()
    {
        base.OnEntered();
        ui.Show();
        ShowProfiles();
        ShowLanguages();
        Ads.Init();
    }

    /// <summary>
    /// One item per language, the chosen one marked; the languages that the texts have can be chosen. The choice is
    /// the player's from then on (Localization keeps it).
    /// </summary>
    private void ShowLanguages()
    {
        Localization.Init();
        // Items remain from an earlier entry, so entering the state again creates no duplicates;
        // Localization.Init still runs first each time.
        if (_languages.Count > 0)
            return;

        foreach (Language lang in Enum.GetValues(typeof(Language)))
        {
            var item = Object.Instantiate(ui.window.languageItemPrefab, ui.window.transform);
            // The second argument is whether the language is in
            // Global.instance.supportedLanguages; the third is whether it is the current language.
            item.Init(lang, Array.IndexOf(Global.instance.supportedLanguages, lang) >= 0, lang == Localization.CurrentLanguage);
            item.OnClicked = OnLanguageClick;
            _languages.Add(item);
        }
    }

    private void OnLanguageClick(Language lang)
    {
        Localization.ChangeLanguage(lang);
        // Marks only the clicked language's item and clears the mark on all the others.
        foreach (var item in _languages)
            item.UpdateSelection(item.GetLang() == lang);
        Debug.Log("Language " + lang);
    }

    public override void Exit()
    {
        ui.Hide();
        base.Exit();
    }

    public void AddProfileClick()
    {
        fsm.profiles.AddAndSetCurrent();
        ShowProfiles();
    }

    public void RemoveProfileClick()
    {
        // RemoveCurrent returns false when the profile is kept, as it is for the last one; the
        // list is redrawn either way.
        if (!fsm.profiles.RemoveCurrent()) Debug.Log("The last profile stays");
        ShowProfiles();
    }

    public void ChangeProfileClick(string name)
    {
        fsm.profiles.SetCurrent(name);
        ShowProfiles();
    }

    public void ChangeProfileName(string name)
    {
        // RenameCurrent returns false for a name already taken; ShowProfiles then puts the current
        // name back into the input field.
        if (!fsm.profiles.RenameCurrent(name)) Debug.Log($"A profile is already named {name}");
        ShowProfiles();
    }

    private void ShowProfiles()
    {
        var profiles = fsm.profiles;
        ui.window.SetCurrentProfile(profiles.current, profiles.GetNames());
        Debug.Log($"Profile {profiles.current} of {string.Join(", ", profiles.GetNames())}");
    }
}
