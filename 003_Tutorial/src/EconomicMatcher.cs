/// <summary>
/// Builds one Entitas matcher per economic component index and caches it, so systems and groups can
/// select EconomicEntity instances that have that single component. The static constructor runs
/// before any static member is first used. It calls the private Matcher helper once for each index
/// in EconomicComponentsLookup and stores each result in a private static field, which the property
/// of the same name then returns. Four AllOf and AnyOf overloads pass raw indices or existing
/// matchers straight to Entitas to build combinations. All state is static and shared program-wide,
/// and nothing in this class reassigns the cached fields after construction.
/// </summary>
public sealed class EconomicMatcher {

    /// <summary>
    /// Each field holds a matcher for exactly one component. It is assigned once in the static
    /// constructor and afterwards only read through its property, so every read returns the same
    /// instance.
    /// </summary>
    static Entitas.IMatcher<EconomicEntity> _matcherAnyBuildingsBoostListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyCurrentSkinListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyEnergyListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyEnergyStatsListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyFastCalculateListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyMoneyListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyMoneyStatsListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyOfficesProductionMultiplierListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyOfficesStatsListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyPlayerInventoryListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyPremiumAccountListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyScienceListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyScienceStatsListener;
    static Entitas.IMatcher<EconomicEntity> _matcherAnyStartGameListener;
    static Entitas.IMatcher<EconomicEntity> _matcherBuildingsBoost;
    static Entitas.IMatcher<EconomicEntity> _matcherCurrentSkin;
    static Entitas.IMatcher<EconomicEntity> _matcherEconomicAnyTimerListener;
    static Entitas.IMatcher<EconomicEntity> _matcherEconomicAnyTimerStoppedListener;
    static Entitas.IMatcher<EconomicEntity> _matcherEconomicTimerStoppedListener;
    static Entitas.IMatcher<EconomicEntity> _matcherEnergy;
    static Entitas.IMatcher<EconomicEntity> _matcherEnergyStats;
    static Entitas.IMatcher<EconomicEntity> _matcherFastCalculate;
    static Entitas.IMatcher<EconomicEntity> _matcherMoney;
    static Entitas.IMatcher<EconomicEntity> _matcherMoneyStats;
    static Entitas.IMatcher<EconomicEntity> _matcherOfficesProductionMultiplier;
    static Entitas.IMatcher<EconomicEntity> _matcherOfficesStats;
    static Entitas.IMatcher<EconomicEntity> _matcherPlayerInventory;
    static Entitas.IMatcher<EconomicEntity> _matcherPremiumAccount;
    static Entitas.IMatcher<EconomicEntity> _matcherScience;
    static Entitas.IMatcher<EconomicEntity> _matcherScienceStats;
    static Entitas.IMatcher<EconomicEntity> _matcherStartGame;
    static Entitas.IMatcher<EconomicEntity> _matcherTimer;
    static Entitas.IMatcher<EconomicEntity> _matcherTimerStopped;

    /// <summary>
    /// Runs once, before the first access to any static member, so every property below is filled
    /// on first use. A new component needs three things: a field, an assignment here using its
    /// EconomicComponentsLookup index, and a property. A field left out of this list would stay
    /// null.
    /// </summary>
    static EconomicMatcher() {
        // Each call builds a separate single-component matcher. The order of these assignments
        // does not matter, because none of them reads another field.
        _matcherAnyBuildingsBoostListener = Matcher(EconomicComponentsLookup.AnyBuildingsBoostListener);
        _matcherAnyCurrentSkinListener = Matcher(EconomicComponentsLookup.AnyCurrentSkinListener);
        _matcherAnyEnergyListener = Matcher(EconomicComponentsLookup.AnyEnergyListener);
        _matcherAnyEnergyStatsListener = Matcher(EconomicComponentsLookup.AnyEnergyStatsListener);
        _matcherAnyFastCalculateListener = Matcher(EconomicComponentsLookup.AnyFastCalculateListener);
        _matcherAnyMoneyListener = Matcher(EconomicComponentsLookup.AnyMoneyListener);
        _matcherAnyMoneyStatsListener = Matcher(EconomicComponentsLookup.AnyMoneyStatsListener);
        _matcherAnyOfficesProductionMultiplierListener = Matcher(EconomicComponentsLookup.AnyOfficesProductionMultiplierListener);
        _matcherAnyOfficesStatsListener = Matcher(EconomicComponentsLookup.AnyOfficesStatsListener);
        _matcherAnyPlayerInventoryListener = Matcher(EconomicComponentsLookup.AnyPlayerInventoryListener);
        _matcherAnyPremiumAccountListener = Matcher(EconomicComponentsLookup.AnyPremiumAccountListener);
        _matcherAnyScienceListener = Matcher(EconomicComponentsLookup.AnyScienceListener);
        _matcherAnyScienceStatsListener = Matcher(EconomicComponentsLookup.AnyScienceStatsListener);
        _matcherAnyStartGameListener = Matcher(EconomicComponentsLookup.AnyStartGameListener);
        _matcherBuildingsBoost = Matcher(EconomicComponentsLookup.BuildingsBoost);
        _matcherCurrentSkin = Matcher(EconomicComponentsLookup.CurrentSkin);
        _matcherEconomicAnyTimerListener = Matcher(EconomicComponentsLookup.EconomicAnyTimerListener);
        _matcherEconomicAnyTimerStoppedListener = Matcher(EconomicComponentsLookup.EconomicAnyTimerStoppedListener);
        _matcherEconomicTimerStoppedListener = Matcher(EconomicComponentsLookup.EconomicTimerStoppedListener);
        _matcherEnergy = Matcher(EconomicComponentsLookup.Energy);
        _matcherEnergyStats = Matcher(EconomicComponentsLookup.EnergyStats);
        _matcherFastCalculate = Matcher(EconomicComponentsLookup.FastCalculate);
        _matcherMoney = Matcher(EconomicComponentsLookup.Money);
        _matcherMoneyStats = Matcher(EconomicComponentsLookup.MoneyStats);
        _matcherOfficesProductionMultiplier = Matcher(EconomicComponentsLookup.OfficesProductionMultiplier);
        _matcherOfficesStats = Matcher(EconomicComponentsLookup.OfficesStats);
        _matcherPlayerInventory = Matcher(EconomicComponentsLookup.PlayerInventory);
        _matcherPremiumAccount = Matcher(EconomicComponentsLookup.PremiumAccount);
        _matcherScience = Matcher(EconomicComponentsLookup.Science);
        _matcherScienceStats = Matcher(EconomicComponentsLookup.ScienceStats);
        _matcherStartGame = Matcher(EconomicComponentsLookup.StartGame);
        _matcherTimer = Matcher(EconomicComponentsLookup.Timer);
        _matcherTimerStopped = Matcher(EconomicComponentsLookup.TimerStopped);
    }

    /// <summary>
    /// Wraps Entitas AllOf for a single index and attaches this context's component name table.
    /// With the table attached, the matcher's text form can show component names instead of bare
    /// numeric indices.
    /// </summary>
    static Entitas.IMatcher<EconomicEntity> Matcher(int index) {
        // AllOf is typed as an interface, and componentNames is not part of it. The cast to the
        // concrete Entitas.Matcher class is what allows the next line to set that field. For
        // example, with the index in EconomicComponentsLookup.Money, the matcher's only index is
        // that one. It therefore accepts any entity holding Money, whatever other components it
        // has.
        var matcher = (Entitas.Matcher<EconomicEntity>)Entitas.Matcher<EconomicEntity>.AllOf(index);
        // Assigning an array copies only the reference, so every cached matcher points at the same
        // names array. Changing an entry in that array changes how all of them print.
        matcher.componentNames = EconomicComponentsLookup.componentNames;
        return matcher;
    }

    /// <summary>
    /// Returns the instance built in the static constructor rather than creating a new matcher on
    /// each read.
    /// </summary>
    public static Entitas.IMatcher<EconomicEntity> AnyBuildingsBoostListener {
        get { return _matcherAnyBuildingsBoostListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyCurrentSkinListener {
        get { return _matcherAnyCurrentSkinListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyEnergyListener {
        get { return _matcherAnyEnergyListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyEnergyStatsListener {
        get { return _matcherAnyEnergyStatsListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyFastCalculateListener {
        get { return _matcherAnyFastCalculateListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyMoneyListener {
        get { return _matcherAnyMoneyListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyMoneyStatsListener {
        get { return _matcherAnyMoneyStatsListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyOfficesProductionMultiplierListener {
        get { return _matcherAnyOfficesProductionMultiplierListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyOfficesStatsListener {
        get { return _matcherAnyOfficesStatsListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyPlayerInventoryListener {
        get { return _matcherAnyPlayerInventoryListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyPremiumAccountListener {
        get { return _matcherAnyPremiumAccountListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyScienceListener {
        get { return _matcherAnyScienceListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyScienceStatsListener {
        get { return _matcherAnyScienceStatsListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> AnyStartGameListener {
        get { return _matcherAnyStartGameListener; }
    }

    /// <summary>
    /// Matchers without the Listener suffix follow the same caching rule. A read costs only a
    /// static field load. Callers that need several components at once combine these properties
    /// with the AllOf or AnyOf overloads at the end of the class.
    /// </summary>
    public static Entitas.IMatcher<EconomicEntity> BuildingsBoost {
        get { return _matcherBuildingsBoost; }
    }

    public static Entitas.IMatcher<EconomicEntity> CurrentSkin {
        get { return _matcherCurrentSkin; }
    }

    public static Entitas.IMatcher<EconomicEntity> EconomicAnyTimerListener {
        get { return _matcherEconomicAnyTimerListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> EconomicAnyTimerStoppedListener {
        get { return _matcherEconomicAnyTimerStoppedListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> EconomicTimerStoppedListener {
        get { return _matcherEconomicTimerStoppedListener; }
    }

    public static Entitas.IMatcher<EconomicEntity> Energy {
        get { return _matcherEnergy; }
    }

    public static Entitas.IMatcher<EconomicEntity> EnergyStats {
        get { return _matcherEnergyStats; }
    }

    public static Entitas.IMatcher<EconomicEntity> FastCalculate {
        get { return _matcherFastCalculate; }
    }

    public static Entitas.IMatcher<EconomicEntity> Money {
        get { return _matcherMoney; }
    }

    public static Entitas.IMatcher<EconomicEntity> MoneyStats {
        get { return _matcherMoneyStats; }
    }

    public static Entitas.IMatcher<EconomicEntity> OfficesProductionMultiplier {
        get { return _matcherOfficesProductionMultiplier; }
    }

    public static Entitas.IMatcher<EconomicEntity> OfficesStats {
        get { return _matcherOfficesStats; }
    }

    public static Entitas.IMatcher<EconomicEntity> PlayerInventory {
        get { return _matcherPlayerInventory; }
    }

    public static Entitas.IMatcher<EconomicEntity> PremiumAccount {
        get { return _matcherPremiumAccount; }
    }

    public static Entitas.IMatcher<EconomicEntity> Science {
        get { return _matcherScience; }
    }

    public static Entitas.IMatcher<EconomicEntity> ScienceStats {
        get { return _matcherScienceStats; }
    }

    public static Entitas.IMatcher<EconomicEntity> StartGame {
        get { return _matcherStartGame; }
    }

    /// <summary>
    /// The last two single-component matchers are cached like the others. Their fields are assigned
    /// in the last two lines of the static constructor.
    /// </summary>
    public static Entitas.IMatcher<EconomicEntity> Timer {
        get { return _matcherTimer; }
    }

    public static Entitas.IMatcher<EconomicEntity> TimerStopped {
        get { return _matcherTimerStopped; }
    }

    /// <summary>
    /// Passes the indices, usually constants from EconomicComponentsLookup, to Entitas unchanged.
    /// Unlike the Matcher helper, this class attaches no componentNames here. For example,
    /// AllOf(EconomicComponentsLookup.Money, EconomicComponentsLookup.Energy) matches only entities
    /// that hold both Money and Energy.
    /// </summary>
    public static Entitas.IAllOfMatcher<EconomicEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<EconomicEntity>.AllOf(indices);
    }

    /// <summary>
    /// Accepts already built matchers, such as the cached properties, and lets Entitas combine
    /// their indices into one all-of matcher. For example, AllOf(EconomicMatcher.Money,
    /// EconomicMatcher.Science) requires both components. This class does not modify the argument
    /// matchers themselves.
    /// </summary>
    public static Entitas.IAllOfMatcher<EconomicEntity> AllOf(params Entitas.IMatcher<EconomicEntity>[] matchers) {
        return Entitas.Matcher<EconomicEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Any-of counterpart of the index overload: an entity matches when it holds at least one of
    /// the listed components. So AnyOf(EconomicComponentsLookup.Energy,
    /// EconomicComponentsLookup.Science) accepts an entity that has only Energy.
    /// </summary>
    public static Entitas.IAnyOfMatcher<EconomicEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<EconomicEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Combines existing matchers into an any-of matcher and returns a separate object. The cached
    /// properties passed in are not modified by this class and can still be used on their own
    /// afterwards.
    /// </summary>
    public static Entitas.IAnyOfMatcher<EconomicEntity> AnyOf(params Entitas.IMatcher<EconomicEntity>[] matchers) {
        return Entitas.Matcher<EconomicEntity>.AnyOf(matchers);
    }
}
