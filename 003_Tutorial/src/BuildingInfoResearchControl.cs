using TMPro;

public class BuildingInfoResearchControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	/// <summary>The science the building makes each second.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		incomeText.text = proto.production.ToString();
	}
}
