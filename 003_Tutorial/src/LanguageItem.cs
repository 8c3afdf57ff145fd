/*
 * A language entry in a list: Init stores its language and its selected look, and a click reports
 * the language through OnClicked only when Init marked it supported.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LanguageItem : MonoBehaviour
{
	public  Action<Language>   OnClicked;
	
	[SerializeField] public GameObject[] selectionMark;
	[SerializeField] public Image        icon;
	[SerializeField] public Button       button;
	[SerializeField] public Material     inactiveMaterial;

	private Language   _lang;
	private Coroutine  _setIconCoroutine;
	private bool       _isSupported;

	public Language GetLang() => _lang;
	
	public void Init(Language lang, bool isSupported, bool isSelected)
	{
		_lang = lang;

		UpdateSelection(isSelected);
		
		_isSupported = isSupported;
	}

	public void Deinit()
	{
		if(_setIconCoroutine != null)
		{
			StopCoroutine(_setIconCoroutine);
			_setIconCoroutine = null;
		}
	}

	/// <summary>
	/// selectionMark needs at least two entries: the first shows when selected and the second
	/// otherwise. A selected item's icon gets inactiveMaterial, and an unselected one gets none.
	/// </summary>
	public void UpdateSelection(bool isSelected)
	{
		selectionMark[0].SetActive(isSelected);
		selectionMark[1].SetActive(!isSelected);
		
		icon.material = isSelected ? inactiveMaterial : null;
	}

	public void OnClick() {
		if (_isSupported)
			OnClicked?.Invoke(_lang);
	}
}
