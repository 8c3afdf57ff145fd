/*
 * Runs the player input systems in the order they are added, from building and erasing through
 * purchases, boosts and subsidies to refills.
 */
using Entitas;
using UnityEngine;

public class PlayerInputSystems : Feature {

	public PlayerInputSystems(Contexts contexts, Services services, StaticDatabase db) {
		#region Input

		// Added first, so a build input is handled before the erase, sell and other inputs of the
		// same pass.
		Add(new PlayerBuildSystem(contexts, services, db));
		Add(new PlayerEraseSystem(contexts, services, db));
		Add(new PlayerSellEnergySystem(contexts, services));
		Add(new PlayerBuyUpgradeSystem(contexts, services, db));
		Add(new PlayerBuyResearchSystem(contexts, services, db));
		Add(new PlayerBuyStationSystem(contexts, services, db));
		Add(new PlayerCheatSystem(contexts, services, db));
		Add(new PlayerAscensionSystem(contexts, services));
		Add(new PurchaseSystem(contexts, services));
		Add(new SkipTimeSystem(contexts, services, db));
		Add(new PlayerRemoveObstacleSystem(contexts, services, db));
		Add(new PlayerLaunchSuperShipSystem(contexts, services, db));
		Add(new PlayerSetSkinSystem(contexts, services));
		Add(new PlayerApplyOfficesMultiplierSystem(contexts, services));
		Add(new PlayerBuildingsBoostSystem(contexts, services));
		Add(new PlayerDoubleIncomeSystem(contexts, services));
		Add(new PlayerClickSuperShipSystem(contexts, services));
		Add(new PlayerSubsidySystem(contexts, services));
		Add(new PlayerRefillSystem(contexts, services, db));
		// Added last, so it runs only after every input system above it has had its turn in the
		// same pass.
		Add(new ClearInputSystem(contexts));

		#endregion
    }
}
