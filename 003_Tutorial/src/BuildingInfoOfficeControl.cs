using TMPro;
using UnityEngine;

public class BuildingInfoOfficeControl : BuildingInfoControl
{
	public TMP_Text countText;

	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
	}
}
