/*
 * Window that shows one building. Init picks the icon and info panel that match the building's
 * type and hides every other panel. UpdateBuildingInfo then writes the description and lets the
 * chosen panel fill its own fields. Init must run first, because UpdateBuildingInfo uses the panel
 * that Init chose and does nothing when no type matched.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuildingInfoWindow : MonoBehaviour
{
	public Image image;

	public TMP_Text CaptionText;

	public Sprite energyIcon;

	public BuildingInfoEnergyControl energyControl;

	public Sprite researchIcon;

	public BuildingInfoResearchControl researchControl;

	public Sprite batteryIcon;

	public BuildingInfoBatteryControl batteryControl;

	public Sprite officeIcon;

	public BuildingInfoOfficeControl officeControl;

	public Sprite oreConverterIcon;

	public BuildingInfoOreConverterControl oreConverterControl;

	public Sprite shipIcon;

	public BuildingInfoShipControl shipControl;

	public Sprite refillerIcon;

	public BuildingInfoRefillerControl refillerControl;

	public Sprite engineersIcon;

	public BuildingInfoEngineersControl engineersControl;

	public TMP_Text descText;

	public BuildingWarning warningWindow2;

	private BuildingInfoState _state;

	private BuildingInfoControl _currentControl;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>Shows the caption, and the icon and control of the building's type; the other controls are hidden.</summary>
	public void Init(BuildingType dataType, string caption)
	{
		_state = FSM.instance.GetState<BuildingInfoState>();
		CaptionText.text = caption;

		var controls = new (BuildingType type, Sprite icon, BuildingInfoControl control)[]
		{
			(BuildingType.Energy, energyIcon, energyControl),
			(BuildingType.Research, researchIcon, researchControl),
			(BuildingType.Battery, batteryIcon, batteryControl),
			(BuildingType.Office, officeIcon, officeControl),
			(BuildingType.OreConverter, oreConverterIcon, oreConverterControl),
			(BuildingType.Ship, shipIcon, shipControl),
			(BuildingType.Refiller, refillerIcon, refillerControl),
			(BuildingType.Engineers, engineersIcon, engineersControl),
		};
		// Reset so that a type with no entry leaves no panel from an earlier building selected.
		_currentControl = null;
		foreach (var (type, icon, control) in controls)
		{
			var current = type == dataType;
			// Every panel is toggled, so one shown for an earlier building turns off; for example,
			// for Ship only shipControl stays active and its icon is used.
			control.gameObject.SetActive(current);
			if (!current) continue;
			_currentControl = control;
			image.sprite = icon;
		}
	}

	public void UpdateBuildingInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity)
	{
		if (_currentControl == null) return;
		// The panel receives the shared description text before UpdateInfo runs, so it can use
		// that text while filling its fields.
		_currentControl.descText = descText;
		// The description is built from the building's type and name plus the prototype's
		// production and lifetime seconds.
		descText.text = Localization.GetBuildingDescription(data.type, data.name, proto.production, proto.lifetimeSeconds);
		_currentControl.UpdateInfo(data, logic, proto, entity, warningWindow2);
	}

	public void OnCloseClick()
	{
		if (FSM.instance.CurrentState == _state)
			FSM.instance.PopState();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
