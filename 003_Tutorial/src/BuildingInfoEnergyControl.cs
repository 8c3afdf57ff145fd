using TMPro;

public class BuildingInfoEnergyControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	/// <summary>The energy the building makes each second.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		incomeText.text = proto.production.ToString();
	}
}
