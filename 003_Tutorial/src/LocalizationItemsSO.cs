/*
 * When the asset is enabled, its array of localization rows is turned into a lookup by key. The
 * lookup then gives the text for a key in one of the supported languages. Other languages fall
 * back to English, and unknown keys give a visible marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LocalizationItemsSO : ScriptableObject, IDataProvider<LocalizationItemData>
{
	[HideInInspector]
	[SerializeField]
	public string SheetName;

	[HideInInspector]
	[SerializeField]
	public string WorksheetName;

	private void OnEnable()
	{
		this.Init();
	}

	public IEnumerable<LocalizationItemData> GetList()
	{
		return this.dataArray;
	}

	public void Init()
	{
		// Clearing first lets Init run again without duplicate-key errors.
		this._items.Clear();
		if (this.dataArray == null)
		{
			return;
		}
		foreach (LocalizationItemData localizationItemData in this.dataArray)
		{
			// With duplicate keys the first row is kept, and each later row only logs a warning.
			if (!this._items.ContainsKey(localizationItemData.key))
			{
				this._items.Add(localizationItemData.key, localizationItemData);
			}
			else
			{
				Debug.LogWarning(this._items[localizationItemData.key].key + " already added");
			}
		}
	}

	public string Localize(string key, Language lang)
	{
		if (!this._items.ContainsKey(key))
		{
			// An unknown key gives a marker such as "MISSING_TITLE" for the key "title" instead of
			// throwing.
			return "MISSING_" + key.ToUpper();
		}
		LocalizationItemData localizationItemData = this._items[key];
		string result;
		switch (lang)
		{
		case Language.en:
			result = localizationItemData.en;
			break;
		case Language.es:
			result = localizationItemData.es;
			break;
		case Language.fr:
			result = localizationItemData.fr;
			break;
		case Language.es4mx:
			result = localizationItemData.es4mx;
			break;
		case Language.ru:
			result = localizationItemData.ru;
			break;
		case Language.de:
			result = localizationItemData.de;
			break;
		case Language.pt:
			result = localizationItemData.pt;
			break;
		case Language.pt4br:
			result = localizationItemData.pt4br;
			break;
		default:
			result = localizationItemData.en;
			break;
		}
		return result;
	}

	public LocalizationItemData[] dataArray;

	private readonly Dictionary<string, LocalizationItemData> _items = new Dictionary<string, LocalizationItemData>();
}
