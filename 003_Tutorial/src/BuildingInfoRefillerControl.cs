/// <summary>
/// Refiller panel, whose details come only from the window's description text.
/// </summary>
public class BuildingInfoRefillerControl : BuildingInfoControl
{
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
	}
}
