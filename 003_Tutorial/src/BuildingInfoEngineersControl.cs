using TMPro;

public class BuildingInfoEngineersControl : BuildingInfoControl
{
	public TMP_Text countText;

	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
	}
}
