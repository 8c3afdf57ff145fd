/// <summary>
/// Bundles the economic event systems into one Feature titled "Economic Event Systems", so a caller
/// adds, initializes and executes them as a unit. Like any Entitas Systems collection, they run in
/// the order they are added here, which fixes the order in which listeners receive economic events
/// within one execution.
/// </summary>
public sealed class EconomicEventSystems : Feature {

    public EconomicEventSystems(Contexts contexts) : base("Economic Event Systems") {
        Add(new AnyBuildingsBoostEventSystem(contexts));
        Add(new AnyCurrentSkinEventSystem(contexts));
        Add(new AnyEnergyEventSystem(contexts));
        Add(new AnyEnergyStatsEventSystem(contexts));
        Add(new AnyFastCalculateEventSystem(contexts));
        Add(new AnyMoneyEventSystem(contexts));
        Add(new AnyMoneyStatsEventSystem(contexts));
        Add(new AnyOfficesProductionMultiplierEventSystem(contexts));
        Add(new AnyOfficesStatsEventSystem(contexts));
        Add(new AnyPlayerInventoryEventSystem(contexts));
        Add(new AnyPremiumAccountEventSystem(contexts));
        Add(new AnyScienceEventSystem(contexts));
        Add(new AnyScienceStatsEventSystem(contexts));
        Add(new AnyStartGameEventSystem(contexts));
        Add(new EconomicAnyTimerEventSystem(contexts));
        Add(new EconomicAnyTimerStoppedEventSystem(contexts));
        Add(new EconomicTimerStoppedEventSystem(contexts));
    }
}
