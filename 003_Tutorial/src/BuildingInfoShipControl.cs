using System.Collections.Generic;
using TMPro;

public class BuildingInfoShipControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	public TMP_Text lifetimeText;

	private List<GameEntity> buffer;

	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
	}
}
