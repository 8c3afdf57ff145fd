/*
 * Palette item for one template in a scroll list. It shows the template's size and name, a texture
 * and a selection mark, and routes pointer events. Each drag is classified once, at its start, as
 * either scrolling the palette or moving the template, and every later event of that drag follows
 * the choice. Owners subscribe through the ev actions, which Deinit clears.
 */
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

	public Action<TemplateUIControl, PointerEventData> evOnBeginDrag;
	public Action<TemplateUIControl, PointerEventData> evOnEndDrag;
	public Action<TemplateUIControl, PointerEventData> evOnDrag;
	public Action<TemplateUIControl> evOnClick;

	private ScrollRect _scrollRect;
	private bool _isScrolling;
	private bool _selected;

	[NonSerialized]
	private TemplateData _data;

	public TemplateData templateData => _data;

	public TemplateData data => _data;

	private void SetData(TemplateData value)
	{
		_data = value;
		if (value == null)
			return;
		width = value.width;
		// For example, a template 3 wide and 2 high shows 3x2.
		widthText.text = value.width + "x" + value.height;
		typeText.text = value.name;
	}

	public TemplateData GetData()
	{
		return _data;
	}

	public void Init(TemplateData template, ScrollRect rect)
	{
		_scrollRect = rect;
		SetData(template);
		Select(false);
	}

	public void Deinit()
	{
		evOnBeginDrag = null;
		evOnEndDrag = null;
		evOnDrag = null;
		evOnClick = null;
	}

	/// <summary>A mostly vertical drag scrolls the palette; any other drag takes the template out onto the map.</summary>
	public void OnBeginDrag(PointerEventData eventData)
	{
		// The first drag delta decides. A delta of (1, 4) scrolls, while (4, 1) or a tie such as
		// (2, 2) drags the template. With no scroll rect, every drag goes to the template.
		_isScrolling = _scrollRect != null && Mathf.Abs(eventData.delta.y) > Mathf.Abs(eventData.delta.x);
		if (_isScrolling)
			(_scrollRect as IBeginDragHandler)?.OnBeginDrag(eventData);
		else
			evOnBeginDrag?.Invoke(this, eventData);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (_isScrolling)
			(_scrollRect as IEndDragHandler)?.OnEndDrag(eventData);
		else
			evOnEndDrag?.Invoke(this, eventData);
		_isScrolling = false;
	}

	public void OnDrag(PointerEventData eventData)
	{
		// Following the choice made in OnBeginDrag means the scroll rect gets its begin, drag and
		// end events as one set.
		if (_isScrolling)
			(_scrollRect as IDragHandler)?.OnDrag(eventData);
		else
			evOnDrag?.Invoke(this, eventData);
	}

	public void Select(bool select)
	{
		_selected = select;
		selection.SetActive(select);
	}

	/// <summary>A click on the item; a click that carries no pointer data selects it too.</summary>
	public void OnPointerClick(PointerEventData eventData = null)
	{
		evOnClick?.Invoke(this);
	}

	public void SetTexture(Texture2D texture)
	{
		image.texture = texture;
	}
}
