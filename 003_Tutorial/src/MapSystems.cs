/*
 * Runs its systems in the order they are added: game creation and start, player input, timers,
 * economy, saving, then the game and economic event systems.
 */
using Entitas;
using UnityEngine;

public class MapSystems : Feature {

	public MapSystems(Contexts contexts, Services services, StaticDatabase db, PlayerSave save) {
		Add(new CreateGameSystem(contexts, services, db, save));
		Add(new StartGameSystem(contexts, save));
		Add(new PlayerInputSystems(contexts, services, db));
		Add(new TimersSystem(contexts, services));
		Add(new EconomicSystems(contexts, services, db));

		#region Cheats

		Add(new SaveGameSystem(contexts, save));

		#endregion

		Add(new GameEventSystems(contexts));
		Add(new EconomicEventSystems(contexts));
	}
}
