public sealed class GameEventSystems : Feature {

    public GameEventSystems(Contexts contexts) : base("Game Event Systems") {
        Add(new AnyActiveEventSystem(contexts));
        Add(new AnyBuildingEventSystem(contexts));
        Add(new AnyBuildingProtoEventSystem(contexts));
        Add(new AnyBuildingRemovedEventSystem(contexts));
    }
}
