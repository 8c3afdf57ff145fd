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
	}

	public void Init(BuildingType dataType, string caption)
	{
	}

	public void UpdateBuildingInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity)
	{
	}

	public void OnCloseClick()
	{
	}

	public void Hide()
	{
	}
}
