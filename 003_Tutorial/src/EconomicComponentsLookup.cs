/// <summary>
/// Maps each economic component to a fixed index. The constants 0 to 32 are positions shared by
/// componentNames and componentTypes, so entry i of both arrays describes the component whose
/// constant is i: Money = 22 pairs with "Money" and MoneyComponent. TotalComponents, 33, equals the
/// length of each array. Entries run in alphabetical order. Adding or removing a component means
/// shifting every later constant and both arrays together; otherwise a lookup by index lands on the
/// wrong component.
/// </summary>
public static class EconomicComponentsLookup {

    public const int AnyBuildingsBoostListener = 0;
    public const int AnyCurrentSkinListener = 1;
    public const int AnyEnergyListener = 2;
    public const int AnyEnergyStatsListener = 3;
    public const int AnyFastCalculateListener = 4;
    public const int AnyMoneyListener = 5;
    public const int AnyMoneyStatsListener = 6;
    public const int AnyOfficesProductionMultiplierListener = 7;
    public const int AnyOfficesStatsListener = 8;
    public const int AnyPlayerInventoryListener = 9;
    public const int AnyPremiumAccountListener = 10;
    public const int AnyScienceListener = 11;
    public const int AnyScienceStatsListener = 12;
    public const int AnyStartGameListener = 13;
    public const int BuildingsBoost = 14;
    public const int CurrentSkin = 15;
    public const int EconomicAnyTimerListener = 16;
    public const int EconomicAnyTimerStoppedListener = 17;
    public const int EconomicTimerStoppedListener = 18;
    public const int Energy = 19;
    public const int EnergyStats = 20;
    public const int FastCalculate = 21;
    public const int Money = 22;
    public const int MoneyStats = 23;
    public const int OfficesProductionMultiplier = 24;
    public const int OfficesStats = 25;
    public const int PlayerInventory = 26;
    public const int PremiumAccount = 27;
    public const int Science = 28;
    public const int ScienceStats = 29;
    public const int StartGame = 30;
    public const int Timer = 31;
    public const int TimerStopped = 32;

    public const int TotalComponents = 33;

    public static readonly string[] componentNames = {
        "AnyBuildingsBoostListener",
        "AnyCurrentSkinListener",
        "AnyEnergyListener",
        "AnyEnergyStatsListener",
        "AnyFastCalculateListener",
        "AnyMoneyListener",
        "AnyMoneyStatsListener",
        "AnyOfficesProductionMultiplierListener",
        "AnyOfficesStatsListener",
        "AnyPlayerInventoryListener",
        "AnyPremiumAccountListener",
        "AnyScienceListener",
        "AnyScienceStatsListener",
        "AnyStartGameListener",
        "BuildingsBoost",
        "CurrentSkin",
        "EconomicAnyTimerListener",
        "EconomicAnyTimerStoppedListener",
        "EconomicTimerStoppedListener",
        "Energy",
        "EnergyStats",
        "FastCalculate",
        "Money",
        "MoneyStats",
        "OfficesProductionMultiplier",
        "OfficesStats",
        "PlayerInventory",
        "PremiumAccount",
        "Science",
        "ScienceStats",
        "StartGame",
        "Timer",
        "TimerStopped"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AnyBuildingsBoostListenerComponent),
        typeof(AnyCurrentSkinListenerComponent),
        typeof(AnyEnergyListenerComponent),
        typeof(AnyEnergyStatsListenerComponent),
        typeof(AnyFastCalculateListenerComponent),
        typeof(AnyMoneyListenerComponent),
        typeof(AnyMoneyStatsListenerComponent),
        typeof(AnyOfficesProductionMultiplierListenerComponent),
        typeof(AnyOfficesStatsListenerComponent),
        typeof(AnyPlayerInventoryListenerComponent),
        typeof(AnyPremiumAccountListenerComponent),
        typeof(AnyScienceListenerComponent),
        typeof(AnyScienceStatsListenerComponent),
        typeof(AnyStartGameListenerComponent),
        typeof(BuildingsBoostComponent),
        typeof(CurrentSkinComponent),
        typeof(EconomicAnyTimerListenerComponent),
        typeof(EconomicAnyTimerStoppedListenerComponent),
        typeof(EconomicTimerStoppedListenerComponent),
        typeof(EnergyComponent),
        typeof(EnergyStatsComponent),
        typeof(FastCalculateComponent),
        typeof(MoneyComponent),
        typeof(MoneyStatsComponent),
        typeof(OfficesProductionMultiplierComponent),
        typeof(OfficesStatsComponent),
        typeof(PlayerInventoryComponent),
        typeof(PremiumAccountComponent),
        typeof(ScienceComponent),
        typeof(ScienceStatsComponent),
        typeof(StartGameComponent),
        typeof(TimerComponent),
        typeof(TimerStoppedComponent)
    };
}
