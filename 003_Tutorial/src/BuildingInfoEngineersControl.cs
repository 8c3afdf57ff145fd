/*
 * Engineers info panel showing free over maximum engineers from the logic; for example, 3 free of
 * 5 reads "3/5".
 */
using TMPro;

public class BuildingInfoEngineersControl : BuildingInfoControl
{
	public TMP_Text countText;

	/// <summary>The engineers free, of all the engineers.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		countText.text = $"{logic.GetFreeEngineers()}/{logic.GetMaxEngineers()}";
	}
}
