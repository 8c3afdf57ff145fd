using TMPro;

public class BuildingInfoBatteryControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
	}
}
