/*
 * Serializable localization row: a lookup key plus one translated string per language field.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizationItemData {
    /// <summary>
    /// Lookup key; each field below holds that key's text in one language.
    /// </summary>
    public string key;

    // Languages
    public string en;
    public string ru;
    public string de;
    public string pt;
    public string pt4br;
    public string es;
    public string es4mx;
    public string fr;
}
