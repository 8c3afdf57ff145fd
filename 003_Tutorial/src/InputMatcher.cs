/*
 * Hands out matchers that select input entities by their components. Each named property wraps one
 * index from InputComponentsLookup in an all-of matcher and builds it on the first read. It then
 * keeps the matcher in its static field, gives it the lookup's name list, and returns that same
 * instance on every later read. The four AllOf and AnyOf helpers at the end instead build a fresh
 * matcher on every call, from indices or from other matchers, and leave its names unset.
 */
using Entitas;

public sealed class InputMatcher {

    /// <summary>
    /// Null until the property below is first read; once set, nothing here clears it again.
    /// </summary>
    static Entitas.IMatcher<InputEntity> _matcherInputApplyOfficesProductionMultiplier;

    public static Entitas.IMatcher<InputEntity> InputApplyOfficesProductionMultiplier {
        get {
            if (_matcherInputApplyOfficesProductionMultiplier == null) {
                // An all-of matcher over the single index 0 matches every input entity that holds
                // this component, whatever else it holds. The cast to the concrete Matcher is
                // needed to reach its componentNames field.
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputApplyOfficesProductionMultiplier);
                // The names let the matcher show its components by name rather than as bare
                // indices.
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputApplyOfficesProductionMultiplier = matcher;
            }

            // Later reads skip the branch above, so all callers share this one instance.
            return _matcherInputApplyOfficesProductionMultiplier;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputAscension;

    /// <summary>
    /// Index 1: selects input entities that carry the ascension component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputAscension {
        get {
            if (_matcherInputAscension == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputAscension);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputAscension = matcher;
            }

            return _matcherInputAscension;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputBuild;

    /// <summary>
    /// Index 2: entities that carry the build component. Like every property here, it is built once
    /// on first read and cached.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputBuild {
        get {
            if (_matcherInputBuild == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputBuild);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputBuild = matcher;
            }

            return _matcherInputBuild;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputBuildingsBoost;

    /// <summary>
    /// Index 3: the buildings boost component, whose type has no Component suffix, unlike most
    /// others in the lookup.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputBuildingsBoost {
        get {
            if (_matcherInputBuildingsBoost == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputBuildingsBoost);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputBuildingsBoost = matcher;
            }

            return _matcherInputBuildingsBoost;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputBuyResearch;

    /// <summary>
    /// Index 4: entities that carry the buy research component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputBuyResearch {
        get {
            if (_matcherInputBuyResearch == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputBuyResearch);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputBuyResearch = matcher;
            }

            return _matcherInputBuyResearch;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputBuyStation;

    /// <summary>
    /// Index 5: entities that carry the buy station component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputBuyStation {
        get {
            if (_matcherInputBuyStation == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputBuyStation);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputBuyStation = matcher;
            }

            return _matcherInputBuyStation;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputBuyUpgrade;

    /// <summary>
    /// Index 6: entities that carry the buy upgrade component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputBuyUpgrade {
        get {
            if (_matcherInputBuyUpgrade == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputBuyUpgrade);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputBuyUpgrade = matcher;
            }

            return _matcherInputBuyUpgrade;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputCheat;

    /// <summary>
    /// Index 7: entities that carry the cheat component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputCheat {
        get {
            if (_matcherInputCheat == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputCheat);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputCheat = matcher;
            }

            return _matcherInputCheat;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputClickSuperShip;

    /// <summary>
    /// Index 8: entities that carry the click super ship component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputClickSuperShip {
        get {
            if (_matcherInputClickSuperShip == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputClickSuperShip);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputClickSuperShip = matcher;
            }

            return _matcherInputClickSuperShip;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputDoubleIncome;

    /// <summary>
    /// Index 9: entities that carry the double income component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputDoubleIncome {
        get {
            if (_matcherInputDoubleIncome == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputDoubleIncome);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputDoubleIncome = matcher;
            }

            return _matcherInputDoubleIncome;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputErase;

    /// <summary>
    /// Index 10: entities that carry the erase component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputErase {
        get {
            if (_matcherInputErase == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputErase);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputErase = matcher;
            }

            return _matcherInputErase;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputLaunchSuperShip;

    /// <summary>
    /// Index 11: entities that carry the launch super ship component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputLaunchSuperShip {
        get {
            if (_matcherInputLaunchSuperShip == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputLaunchSuperShip);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputLaunchSuperShip = matcher;
            }

            return _matcherInputLaunchSuperShip;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputRefill;

    /// <summary>
    /// Index 12: entities that carry the refill component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputRefill {
        get {
            if (_matcherInputRefill == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputRefill);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputRefill = matcher;
            }

            return _matcherInputRefill;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputRemoveObstacle;

    /// <summary>
    /// Index 13: entities that carry the remove obstacle component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputRemoveObstacle {
        get {
            if (_matcherInputRemoveObstacle == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputRemoveObstacle);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputRemoveObstacle = matcher;
            }

            return _matcherInputRemoveObstacle;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputSell;

    /// <summary>
    /// Index 14: entities that carry the sell component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputSell {
        get {
            if (_matcherInputSell == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputSell);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputSell = matcher;
            }

            return _matcherInputSell;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputSetSkin;

    /// <summary>
    /// Index 15: entities that carry the set skin component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputSetSkin {
        get {
            if (_matcherInputSetSkin == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputSetSkin);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputSetSkin = matcher;
            }

            return _matcherInputSetSkin;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputSubsidy;

    /// <summary>
    /// Index 16: entities that carry the subsidy component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> InputSubsidy {
        get {
            if (_matcherInputSubsidy == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputSubsidy);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputSubsidy = matcher;
            }

            return _matcherInputSubsidy;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherPurchase;

    /// <summary>
    /// Index 17: Purchase. Its name lacks the Input prefix, but it is one of this context's kinds
    /// like the rest and is cached the same way.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> Purchase {
        get {
            if (_matcherPurchase == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.Purchase);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherPurchase = matcher;
            }

            return _matcherPurchase;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherSkipTime;

    /// <summary>
    /// Index 18, the last one, one below TotalComponents: entities that carry the skip time
    /// component.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> SkipTime {
        get {
            if (_matcherSkipTime == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.SkipTime);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherSkipTime = matcher;
            }

            return _matcherSkipTime;
        }
    }

    /// <summary>
    /// Matches entities that hold every listed index. For example,
    /// AllOf(InputComponentsLookup.InputBuild, InputComponentsLookup.InputRefill) needs both 2 and
    /// 12. Each call returns a new matcher, with no names set.
    /// </summary>
    public static IAllOfMatcher<InputEntity> AllOf(params int[] indices) {
        return Matcher<InputEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers: an entity must satisfy all of their indices together.
    /// </summary>
    public static IAllOfMatcher<InputEntity> AllOf(params IMatcher<InputEntity>[] matchers) {
        return Matcher<InputEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities that hold at least one listed index. With 2 and 12, an entity holding only
    /// the build component already matches.
    /// </summary>
    public static IAnyOfMatcher<InputEntity> AnyOf(params int[] indices) {
        return Matcher<InputEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, so holding the indices of any one of them is enough to match.
    /// </summary>
    public static IAnyOfMatcher<InputEntity> AnyOf(params IMatcher<InputEntity>[] matchers) {
        return Matcher<InputEntity>.AnyOf(matchers);
    }
}
