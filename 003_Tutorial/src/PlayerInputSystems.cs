using Entitas;
using UnityEngine;

public class PlayerInputSystems : Feature {

	public PlayerInputSystems(Contexts contexts, Services services, StaticDatabase db) {
		#region Input

		Add(new InputBuildingSystem(contexts, services, db));
		Add(new InputBuildSystem(contexts, services, db));
		Add(new InputEraseSystem(contexts));
		Add(new InputSellSystem(contexts, services));
		Add(new InputBuyUpgradeSystem(contexts, services, db));
		Add(new InputBuyResearchSystem(contexts, services, db));
		Add(new InputBuyStationSystem(contexts, services, db));
		Add(new InputCheatSystem(contexts, services, db));
		Add(new InputAscensionSystem(contexts));
		Add(new InputPurchaseSystem(contexts));
		Add(new InputSkipTimeSystem(contexts));
		Add(new InputRemoveObstacleSystem(contexts, services, db));
		Add(new InputLaunchSuperShipSystem(contexts, services, db));
		Add(new InputSetSkinSystem(contexts, db));
		Add(new InputProductionMultiplierSystem(contexts));
		Add(new InputBuildingsBoostSystem(contexts));
		Add(new InputDoubleIncomeSystem(contexts));
		Add(new InputClickSuperShipSystem(contexts));
		Add(new InputSubsidySystem(contexts));
		Add(new ClearInputSystem(contexts));

		#endregion
    }
}
