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
		this._items.Clear();
		foreach (LocalizationItemData localizationItemData in this.dataArray)
		{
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
			return "MISSING_" + key.ToUpper();
		}
		LocalizationItemData localizationItemData = this._items[key];
		string result;
		switch (lang)
		{
		case Language.English:
			result = localizationItemData.en;
			break;
		case Language.Spanish:
			result = localizationItemData.es;
			break;
		case Language.French:
			result = localizationItemData.fr;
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
