/*
 * Numbers the component kinds that an input entity can hold, from 0 to 18, and lists their names
 * and types in that same order, so position i of each array describes the kind whose constant is
 * i. InputContext takes its size and its name and type info from here, and InputMatcher builds
 * each of its matchers from one of these constants.
 */
using System;

public static class InputComponentsLookup {

    /// <summary>
    /// The constants follow the alphabetical order of the names and must match the array positions:
    /// for example, InputRefill is 12, componentNames[12] is "InputRefill" and componentTypes[12]
    /// is InputRefillComponent.
    /// </summary>
    public const int InputApplyOfficesProductionMultiplier = 0;
    public const int InputAscension = 1;
    public const int InputBuild = 2;
    public const int InputBuildingsBoost = 3;
    public const int InputBuyResearch = 4;
    public const int InputBuyStation = 5;
    public const int InputBuyUpgrade = 6;
    public const int InputCheat = 7;
    public const int InputClickSuperShip = 8;
    public const int InputDoubleIncome = 9;
    public const int InputErase = 10;
    public const int InputLaunchSuperShip = 11;
    public const int InputRefill = 12;
    public const int InputRemoveObstacle = 13;
    public const int InputSell = 14;
    public const int InputSetSkin = 15;
    public const int InputSubsidy = 16;
    public const int Purchase = 17;
    public const int SkipTime = 18;

    /// <summary>
    /// One more than the highest index. A new kind needs its own constant, a bump here, and an
    /// entry at the same position in both arrays below.
    /// </summary>
    public const int TotalComponents = 19;

    public static readonly string[] componentNames = {
        "InputApplyOfficesProductionMultiplier",
        "InputAscension",
        "InputBuild",
        "InputBuildingsBoost",
        "InputBuyResearch",
        "InputBuyStation",
        "InputBuyUpgrade",
        "InputCheat",
        "InputClickSuperShip",
        "InputDoubleIncome",
        "InputErase",
        "InputLaunchSuperShip",
        "InputRefill",
        "InputRemoveObstacle",
        "InputSell",
        "InputSetSkin",
        "InputSubsidy",
        "Purchase",
        "SkipTime"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(InputApplyOfficesProductionMultiplier),
        typeof(InputAscensionComponent),
        typeof(InputBuildComponent),
        typeof(InputBuildingsBoost),
        typeof(InputBuyResearchComponent),
        typeof(InputBuyStationComponent),
        typeof(InputBuyUpgradeComponent),
        typeof(InputCheatComponent),
        typeof(InputClickSuperShipComponent),
        typeof(InputDoubleIncomeComponent),
        typeof(InputEraseComponent),
        typeof(InputLaunchSuperShipComponent),
        typeof(InputRefillComponent),
        typeof(InputRemoveObstacleComponent),
        typeof(InputSellComponent),
        typeof(InputSetSkinComponent),
        typeof(InputSubsidyComponent),
        typeof(PurchaseComponent),
        typeof(SkipTimeComponent)
    };
}
