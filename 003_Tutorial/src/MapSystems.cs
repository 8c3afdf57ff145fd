using Entitas;
using UnityEngine;

public class MapSystems : Feature {

	public MapSystems(Contexts contexts, Services services, StaticDatabase db, PlayerSave save) {
		Add(new CreateGameSystem(contexts, services, db, save));
		Add(new TimersSystem(contexts, services));

		#region Cheats

		Add(new SaveGameSystem(contexts, save));

		#endregion

		Add(new GameEventSystems(contexts));
		Add(new EconomicEventSystems(contexts));
	}
}
