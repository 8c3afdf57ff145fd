using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class TemplateProxy : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, ISelectableTemplate, IPointerClickHandler
{
	public BoxCollider2D boxCollider;
	public SpriteRenderer sprite;

	public Action<TemplateProxy, PointerEventData> OnDragged;
	public Action<TemplateProxy, PointerEventData> OnDragStarted;
	public Action<TemplateProxy, PointerEventData> OnDragEnded;
	public Action<TemplateProxy> OnClick;

	private bool _selected;
	public StationInfo info;
	private TemplateEditorView _templateView;

	[NonSerialized]
	private TemplateData _data;

	private void SetData(TemplateData value)
	{
	}

	public TemplateData GetData()
	{
		return null;
	}

	public void Init(TemplateData templateData, Point pos, StationInfo info)
	{
	}

	public void Deinit()
	{
	}

	public void OnDrag(PointerEventData eventData)
	{
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	public void Select(bool select)
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	public bool Check(StationInfo station, StationInfo stationLeft, StationInfo stationRight, StationInfo stationTop, StationInfo stationBottom)
	{
		return false;
	}
}
