/// <summary>
/// Reports selected game events to Analytics. Init creates one entity in the game context and
/// registers this object on it for research, upgrade, engineer-sent, ascension and station events.
/// Deinit removes all five registrations, destroys that entity and clears the references, so it has
/// to follow Init. Every handler except OnAscension reports only when the entity carries the
/// matching component.
/// </summary>
public class AnalyticsListener :
	IAnyResearchListener, IAnyUpgradeListener, IAnyEngineerSentEventListener, IAscensionListener, IAnyStationListener {
	private Contexts _contexts;

	private GameEntity _listener;
	private MapLogic _logic;

	public void Init(Contexts contexts, MapLogic logic) {
		this._contexts = contexts;
		this._logic = logic;
		this._listener = contexts.game.CreateEntity();
		this._listener.AddAnyResearchListener(this);
		this._listener.AddAnyUpgradeListener(this);
		this._listener.AddAnyEngineerSentEventListener(this);
		this._listener.AddAscensionListener(this);
		this._listener.AddAnyStationListener(this);
	}

	public void Deinit() {
		this._listener.RemoveAnyResearchListener();
		this._listener.RemoveAnyUpgradeListener();
		this._listener.RemoveAnyEngineerSentEventListener();
		this._listener.RemoveAscensionListener();
		this._listener.RemoveAnyStationListener();
		this._contexts.game.DestroyEntity(this._listener);
		this._listener = null;
		this._logic = null;
		this._contexts = null;
	}

	public void OnAnyResearch(GameEntity entity, string id) {
		if (entity.hasResearch) {
			Analytics.Research(id);
		}
	}

	public void OnAnyUpgrade(GameEntity entity, string id, int level) {
		if (entity.hasUpgrade) {
			Analytics.Upgrade(id, level);
		}
	}

	public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward) {
		// Only trips with forward false are reported, and they are keyed by the station in the
		// entity's position.
		if (entity.hasPosition && !forward) {
			Analytics.EngineerSent(entity.position.stationId);
		}
	}

	public void OnAscension(GameEntity entity, int value) {
		Analytics.Ascension(value);
		// After reporting, the tracker's session state is replaced with a fresh one; when no
		// tracker instance exists this step is skipped.
		AnalyticsTracker.instance?.devResetState();
	}

	public void OnAnyStation(GameEntity entity, int id, bool isPaid) {
		if (entity.hasStation) {
			Analytics.StationBought(id, isPaid);
		}
	}
}
