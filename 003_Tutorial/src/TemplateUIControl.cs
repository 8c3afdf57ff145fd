using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TemplateUIControl : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, ISelectableTemplate, IPointerClickHandler
{
	public int width;
	public TMP_Text widthText;
	public TMP_Text typeText;
	public RawImage image;
	public GameObject selection;

	public Action<TemplateUIControl, PointerEventData> OnDragStarted;
	public Action<TemplateUIControl, PointerEventData> OnDragEnded;
	public Action<TemplateUIControl, PointerEventData> OnDragged;
	public Action<TemplateUIControl> OnClick;

	private ScrollRect _scrollRect;
	private bool _isScrolling;
	private bool _selected;

	[NonSerialized]
	private TemplateData _data;

	private void SetData(TemplateData value)
	{
	}

	public TemplateData GetData()
	{
		return null;
	}

	public void Init(TemplateData temp, ScrollRect rect)
	{
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	public void OnDrag(PointerEventData eventData)
	{
	}

	public void Select(bool select)
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	public void SetTexture(Texture2D texture)
	{
	}
}
