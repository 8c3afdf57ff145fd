using Entitas;
using UnityEngine;

public class MapSystems : Feature {

	public MapSystems(Contexts contexts, Services services, StaticDatabase db, PlayerSave save) {
		#region Cheats

		Add(new SaveSystem(contexts, save));

		#endregion
	}
}
