using TMPro;
using UnityEngine;

public class BuildingInfoOfficeControl : BuildingInfoControl
{
	public TMP_Text countText;

	/// <summary>The money the office makes each second, with the offices' multiplier.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		countText.text = (proto.production * logic.GetMoneyMultiplier()).ToString();
	}
}
