using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class MapEditorWindow : MonoBehaviour
{
	[SerializeField] public TMP_InputField widthInput;

	[SerializeField] public TMP_InputField heightInput;
	[SerializeField] public SpriteRenderer mapBackground;

	[SerializeField] public StrategicCameraControl cameraControl;

	private LevelData _levelData;

	[SerializeField] public TemplateUIControl templatePrefab;
	[SerializeField] public TemplateProxy     templateObjectPrefab;

	[SerializeField] public Transform templatesContent;

	[SerializeField] public Transform templatesObjectsContent;

	[SerializeField] public Button       editButton;
	[SerializeField] public Button       removeButton;
	[SerializeField] public TMP_InputField nameText;

	[SerializeField] public ScrollRect scrollRect;

	[SerializeField] public GameObject stationCostContent;

	[SerializeField] public TMP_InputField idInput;

	[SerializeField] public TMP_InputField stationCostM;
	[SerializeField] public TMP_InputField stationCostO;


	private TemplateProxy _currentTemplate;
	private ISelectableTemplate _selectedTemplate;
	private StationInfo   _currentStation;
	private StationData   _currentStationData;

	private List<TemplateProxy> _levelItems;

	private MapEditorState state;

	private List<TemplateUIControl> _controls;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Init(TemplatesDB db, LevelData level)
	{
		_levelData = level;
		_levelItems = new List<TemplateProxy>();
		_controls   = new List<TemplateUIControl>();
		state       = MapEditorState.Default;
		editButton.onClick.AddListener(OnEditClick);
		RenderList(level.stations.ToArray(), db);
		UpdateSize(level.size);

		MusicController.PlayMusic(_levelData.shopMusic.SafeString(), 0.5f);
		widthInput.text  = _levelData.size.x.ToString();
		heightInput.text = _levelData.size.y.ToString();
		nameText.text    = _levelData.name;
	}

	public void UpdateSize(Point size)
	{
		_levelData.size = size;
		var newSize = new Vector3(-15f * size.x, 15f * size.y, 1);
		mapBackground.transform.localPosition = newSize;

		cameraControl.SetNewBounds(new Vector2(newSize.x, newSize.y));
	}

	public void Deinit()
	{
		foreach (var templateUiControl in _controls)
		{
			templateUiControl.Deinit();
		}

		foreach (var proxy in _levelItems)
		{
			proxy.onClick   -= OnTemplateClick;
			proxy.OnDragged -= OnDragStarted;
		}
	}

	public TemplateUIControl CreateTemplate(TemplateData temp)
	{
		var newTempUi = Instantiate(templatePrefab, templatesContent);
		newTempUi.Init(temp);
		newTempUi.evOnClick     += OnTemplateClick;
		newTempUi.evOnBeginDrag += OnDragStarted;
		newTempUi.evOnEndDrag   += OnDragEnded;
		newTempUi.evOnDrag      += OnDragged;

		_controls.Add(newTempUi);
		return newTempUi;
	}

	private void RemoveTemplate(TemplateData data)
	{
		var template = templatesContent.GetComponentsInChildren<TemplateUIControl>()
			.FirstOrDefault(t => t != null && t.templateData == data);

		if (template != null)
		{
			template.evOnClick     -= OnTemplateClick;
			template.evOnBeginDrag -= OnDragStarted;
			template.evOnEndDrag   -= OnDragEnded;
			template.evOnDrag      -= OnDragged;
			if (_controls.Contains(template))
				_controls.Remove(template);
			Destroy(template.gameObject);
		}
	}

	private void OnDragStarted(TemplateUIControl obj, PointerEventData eventData)
	{
		var oldTemplate = templatesObjectsContent.GetComponentsInChildren<Transform>().FirstOrDefault(trans =>
		{
			return trans.gameObject.GetComponent<TemplateProxy>() != null
			       && trans.gameObject.GetComponent<TemplateProxy>().data == obj.templateData;
		});

		if (oldTemplate != null)
			return;

		var pos      = HitMap(eventData.position);
		var newProxy = Instantiate(templateObjectPrefab, templatesObjectsContent);
		newProxy.transform.position = (Vector3) pos * 15f;

		newProxy.Init(obj.templateData);
		_currentTemplate        = newProxy;
		newProxy.onClick        += OnTemplateClick;
		newProxy.OnDragged      += OnDragged;
		newProxy.OnDragEnded    += OnDragEnded;
		newProxy.OnDragModeSwitched += OnDragModeSwitched;
		_levelItems.Add(newProxy);
		Move(newProxy.stationInfo, detectMapPos(pos));
	}

	Point HitMap(Vector2 pos)
	{
		var ray = Camera.main.ScreenPointToRay(pos);
		var hit = Physics2D.Raycast(ray.origin, ray.direction, 30f, 1 << LayerMask.NameToLayer("Map"));
		return (Vector2) hit.transform.InverseTransformPoint(hit.point) / 15f;
	}

	private void OnDragged(TemplateUIControl arg1, PointerEventData eventData)
	{
	}

	private void OnDragEnded(TemplateUIControl obj, PointerEventData eventData)
	{
		var pos = HitMap(eventData.position);
		Place(obj.templateData, detectMapPos(pos));
	}

	private void OnDragStarted(TemplateProxy obj, PointerEventData eventData)
	{
		_currentTemplate = obj;
	}

	private void OnDragged(TemplateProxy proxy, PointerEventData eventData)
	{
		if (proxy == null)
			return;

		var id  = _levelData.stations.Count(s => s.entityName == null) + 1;
		proxy.templateRectTransform.localPosition = cameraControl.screenToCameraPoint(eventData.position);
		var pos = HitMap(eventData.position);
		proxy.Move(pos);
		proxy.id = id;
	}

	private void OnDragEnded(TemplateProxy obj, PointerEventData eventData)
	{
		if (!obj.isValid)
		{
			var levelItem = _levelItems.Find(i => i.id == 0);
			if (levelItem != null)
			{
				DestroyImmediate(levelItem.gameObject);
				_levelItems.Remove(levelItem);
			}
		}
		else
		{
			var pos = HitMap(eventData.position);
			obj.ChangeState(TemplateStates.Placed);
			var pPos = detectMapPos(pos);
			Move(obj.stationInfo, pPos);
		}

		_currentTemplate = null;
	}

	private void Move(StationInfo info, Point pos)
	{
		state = MapEditorState.Default;
		_levelData.stations.Remove(info);
		if (_currentStation == info)
			info.position = pos - _levelData.size / 2;
		_levelData.stations.Add(info);
	}

	private void Place(TemplateData data, Point pos)
	{
		if (data == null)
			return;

		if (_currentTemplate != null && _currentTemplate.data == data)
		{
			_currentTemplate.ChangeState(TemplateStates.Placed);

			var id   = _levelData.stations.Count(s => s.entityName == null) + 1;
			var pPos = detectMapPos(pos);
			var info = new StationInfo(pPos - _levelData.size / 2)
			{
				id         = id,
				entityName = data.EntityName,
				angle      = 0,
			};
			_levelData.stations.Add(info);
			CreateStationView(data, info);
		}

		_currentTemplate = null;
	}

	public void OnRemoveProxyClick()
	{
		if (_currentTemplate != null)
		{
			RemoveTemplate(_currentTemplate.data);
			_currentTemplate = null;
		}
		else if (_currentStation != null)
		{
			var proxy = _levelItems.Find(i => i.stationInfo == _currentStation);
			if (proxy != null)
			{
				DestroyImmediate(proxy.gameObject);
				_levelItems.Remove(proxy);
			}

			_levelData.stations.Remove(_currentStation ?? _currentStationData.original);
			state = MapEditorState.Default;
		}
	}

	public bool RenderList(StationInfo[] list, TemplatesDB templatesDb)
	{
		var first = false;

		_levelItems.ForEach(i => Destroy(i.gameObject));

		foreach (var data in templatesDb.items.Where(t => t.component != null))
		{
			CreateTemplate(data);
			first = true;
		}

		foreach (var stationInfo in list.Where(s => s.entityName != null))
		{
			var temp = templatesDb.items.FirstOrDefault(t => t.EntityName == stationInfo.entityName);
			if (temp == null)
				continue;

			CreateStationView(temp, stationInfo);
		}

		return first;
	}

	private void CreateStationView(TemplateData temp, StationInfo info)
	{
		var newProxy = Instantiate(templateObjectPrefab, templatesObjectsContent);
		newProxy.Init(temp);
		newProxy.onClick += OnTemplateClick;
		newProxy.transform.localPosition = cameraControl.toLocalPosition(info.position + _levelData.size / 2);
		newProxy.transform.localEulerAngles    = new Vector3(0, 0, info.angle);
		newProxy.rigidbody.transform.position  = newProxy.templateRectTransform.position;
		newProxy.rigidbody.transform.rotation  = newProxy.templateRectTransform.rotation;
		newProxy.circleCollider.transform.position = newProxy.templateRectTransform.position;
		newProxy.circleCollider.transform.rotation = newProxy.templateRectTransform.rotation;
		_levelItems.Add(newProxy);
	}

	public void OnTemplateClick(TemplateUIControl control)
	{
		SelectTemplate(control);
	}

	public void OnTemplateClick(TemplateProxy proxy)
	{
		SelectStation(proxy.stationInfo);
	}

	private void SelectStation(StationInfo stationInfo)
	{
		var station = _levelData.stations.Find(s => s == stationInfo);
		_currentStation     = stationInfo;
		_currentStationData = null;
		state               = MapEditorState.StationSelected;

		idInput.text = station != null ? station.id.ToString() : "";
		if (station != null)
		{
			var stationCostPrice =
				Estimation.Current.stationsPrices.Find(s => s.entityName == station.entityName);
			stationCostM.text = stationCostPrice != null ? stationCostPrice.m.ToString() : "0";
			stationCostO.text = stationCostPrice != null ? stationCostPrice.o.ToString() : "0";
		}

		if (stationInfo.entityName == "PlatformSimple")
		{
			state = MapEditorState.Platform;
			stationCostContent.gameObject.SetActive(false);
		}
		else
		{
			stationCostContent.gameObject.SetActive(true);
		}
	}

	public void OnStationIdUpdated(string value)
	{
		if (_currentStation == null)
			return;
		int.TryParse(value, out var id);
		_currentStation.id = id;
		var proxy = _levelItems.FirstOrDefault(l => l.stationInfo == _currentStation);
		if (proxy != null)
			proxy.stationInfo.id = id;
	}

	public void OnStationMUpdated(string value)
	{
		if (_currentStationData == null)
			return;

		int.TryParse(value, out var m);
		_currentStationData.stationPrices.m = m;
	}

	public void OnStationOUpdated(string value)
	{
		if (_currentStationData == null)
			return;
		int.TryParse(value, out var o);
		_currentStationData.stationPrices.o = o;
	}

	private void SelectTemplate(ISelectableTemplate control)
	{
	}

	public void OnEditClick()
	{
		editButton.gameObject.SetActive(false);
		removeButton.gameObject.SetActive(true);
		state = MapEditorState.Editing;
	}

	public void OnAddClick()
	{
		state = MapEditorState.Default;


		var data  = new TemplateData();
		var guid  = Guid.NewGuid();
		var bytes = guid.ToByteArray();
		var res   = 0;
		for (int i = 0; i < bytes.Length; i++)
			res += bytes[i];

		data.EntityName  = "some" + res.ToString();
		data.displayName = "Some Name" + res.ToString();
		CreateTemplate(data);
		_levelData.templates.Add(data);
	}


	public void OnDeleteClick()
	{
		state = MapEditorState.Editing;
		if (_selectedTemplate != null)
		{
			_levelData.templates.Remove(_selectedTemplate.data);
			RemoveTemplate(_selectedTemplate.data);
		}
	}

	public void OnBackClick()
	{
		state = MapEditorState.Default;
		GameStateMachine.I.PopState();
	}

	public void OnSaveClick()
	{
		DataStore.Save(_levelData, AssetsPath.levelsPath + "/" + _levelData.name);
	}

	public void OnNameChanged(string newName)
	{
		_levelData.name = newName;
	}

	public void OnWidthChanged(string newWidth)
	{
		UpdateWidth(int.Parse(newWidth));
	}

	public void OnHeightChanged(string newWidth)
	{
		UpdateSize(new Point(int.Parse(newWidth), int.Parse(newWidth)));
	}

	public void OnPlayClick()
	{
		OnSaveClick();
		LevelLoader.levelFileName = _levelData.name;
		GameStateMachine.I.PushState<LevelLoadingState>();
		ScreenFader.Hide();
	}

	public void UpdateWidth(int levelWidth)
	{
		_levelData.size.x = levelWidth;
		_levelData.size.y = levelWidth;
		UpdateSize(_levelData.size);
	}

	private void OnDragModeSwitched(Point pos, MapDragMode mode) {
	}
}
