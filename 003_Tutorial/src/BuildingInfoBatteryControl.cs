/*
 * Battery info panel, which shows the prototype's production value as text and uses none of the
 * other arguments.
 */
using TMPro;

public class BuildingInfoBatteryControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	/// <summary>The energy the battery stores.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		incomeText.text = proto.production.ToString();
	}
}
