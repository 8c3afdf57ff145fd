/*
 * Extends the input entity with typed accessors for each input component, turning player actions
 * and requests into components held on an Entitas entity. Each data-carrying component follows one
 * pattern: a getter casts GetComponent at a fixed index from InputComponentsLookup, a has-check
 * tests that index, Add and Replace obtain an instance through CreateComponent, fill every field
 * and then attach it, and Remove detaches it. InputSell is the exception, a field-less flag read
 * and written through the isInputSell property using one shared instance. Callers should test the
 * has-check before reading a getter, because Entitas throws when asked for a component the entity
 * lacks.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine.Purchasing;

public sealed partial class InputEntity : Entity {
    /// <summary>
    /// One static instance serves every input entity that is flagged as selling. This works because
    /// the flag carries no fields, so no entity can change state another one sees.
    /// </summary>
    static readonly InputSellComponent inputSellComponent = new InputSellComponent();

    /// <summary>
    /// Throws if the component is absent, so read hasInputApplyOfficesProductionMultiplier first.
    /// The same holds for every getter below.
    /// </summary>
    public InputApplyOfficesProductionMultiplier inputApplyOfficesProductionMultiplier { get { return (InputApplyOfficesProductionMultiplier)GetComponent(InputComponentsLookup.InputApplyOfficesProductionMultiplier); } }
    public bool hasInputApplyOfficesProductionMultiplier { get { return HasComponent(InputComponentsLookup.InputApplyOfficesProductionMultiplier); } }

    /// <summary>
    /// CreateComponent may return a pooled instance that still holds values from an earlier use,
    /// which is why each Add and Replace assigns every field before attaching it. If a new field is
    /// added to a component, it must be set here too, or it keeps a stale value.
    /// </summary>
    public void AddInputApplyOfficesProductionMultiplier(float newValue, int newExpiresAt) {
        var index = InputComponentsLookup.InputApplyOfficesProductionMultiplier;
        var component = (InputApplyOfficesProductionMultiplier)CreateComponent(index, typeof(InputApplyOfficesProductionMultiplier));
        component.value = newValue;
        component.expiresAt = newExpiresAt;
        // Entitas throws if the entity already has a component at this index. Use the Replace
        // method when the component may already be present.
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works whether or not the component exists, adding it if missing and swapping it
    /// otherwise. For example, AddInputApplyOfficesProductionMultiplier(2f, 100) followed by
    /// ReplaceInputApplyOfficesProductionMultiplier(3f, 200) leaves value 3 and expiresAt 200.
    /// </summary>
    public void ReplaceInputApplyOfficesProductionMultiplier(float newValue, int newExpiresAt) {
        var index = InputComponentsLookup.InputApplyOfficesProductionMultiplier;
        var component = (InputApplyOfficesProductionMultiplier)CreateComponent(index, typeof(InputApplyOfficesProductionMultiplier));
        component.value = newValue;
        component.expiresAt = newExpiresAt;
        // A fresh instance is built and swapped in rather than editing the current component's
        // fields. This lets Entitas raise a replaced event that groups and reactive systems can
        // observe, while editing the fields in place would change the data without that notice.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the component is not present, so code that may run twice should check
    /// hasInputApplyOfficesProductionMultiplier first. Every Remove method below behaves the same
    /// way.
    /// </summary>
    public void RemoveInputApplyOfficesProductionMultiplier() {
        RemoveComponent(InputComponentsLookup.InputApplyOfficesProductionMultiplier);
    }

    public InputAscensionComponent inputAscension { get { return (InputAscensionComponent)GetComponent(InputComponentsLookup.InputAscension); } }
    public bool hasInputAscension { get { return HasComponent(InputComponentsLookup.InputAscension); } }

    /// <summary>
    /// AddInputAscension(5) followed by a second AddInputAscension(6) throws on the second call.
    /// ReplaceInputAscension(6) is the call that moves the value from 5 to 6.
    /// </summary>
    public void AddInputAscension(int newValue) {
        var index = InputComponentsLookup.InputAscension;
        var component = (InputAscensionComponent)CreateComponent(index, typeof(InputAscensionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputAscension(int newValue) {
        var index = InputComponentsLookup.InputAscension;
        var component = (InputAscensionComponent)CreateComponent(index, typeof(InputAscensionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputAscension() {
        RemoveComponent(InputComponentsLookup.InputAscension);
    }

    public InputBuildComponent inputBuild { get { return (InputBuildComponent)GetComponent(InputComponentsLookup.InputBuild); } }
    public bool hasInputBuild { get { return HasComponent(InputComponentsLookup.InputBuild); } }

    /// <summary>
    /// The list is stored by reference and is not copied, so a caller that clears or reuses
    /// newPositions afterwards changes what any system reading this build request sees.
    /// </summary>
    public void AddInputBuild(string newId, List<Point> newPositions) {
        var index = InputComponentsLookup.InputBuild;
        var component = (InputBuildComponent)CreateComponent(index, typeof(InputBuildComponent));
        component.id = newId;
        component.positions = newPositions;
        AddComponent(index, component);
    }

    public void ReplaceInputBuild(string newId, List<Point> newPositions) {
        var index = InputComponentsLookup.InputBuild;
        var component = (InputBuildComponent)CreateComponent(index, typeof(InputBuildComponent));
        component.id = newId;
        component.positions = newPositions;
        ReplaceComponent(index, component);
    }

    public void RemoveInputBuild() {
        RemoveComponent(InputComponentsLookup.InputBuild);
    }

    public InputBuildingsBoost inputBuildingsBoost { get { return (InputBuildingsBoost)GetComponent(InputComponentsLookup.InputBuildingsBoost); } }
    public bool hasInputBuildingsBoost { get { return HasComponent(InputComponentsLookup.InputBuildingsBoost); } }

    /// <summary>
    /// All three values are written even when only one changes, since a pooled instance may still
    /// carry an old ads flag or expiry.
    /// </summary>
    public void AddInputBuildingsBoost(float newBoost, int newExpiresAt, bool newAds) {
        var index = InputComponentsLookup.InputBuildingsBoost;
        var component = (InputBuildingsBoost)CreateComponent(index, typeof(InputBuildingsBoost));
        component.boost = newBoost;
        component.expiresAt = newExpiresAt;
        component.ads = newAds;
        AddComponent(index, component);
    }

    public void ReplaceInputBuildingsBoost(float newBoost, int newExpiresAt, bool newAds) {
        var index = InputComponentsLookup.InputBuildingsBoost;
        var component = (InputBuildingsBoost)CreateComponent(index, typeof(InputBuildingsBoost));
        component.boost = newBoost;
        component.expiresAt = newExpiresAt;
        component.ads = newAds;
        ReplaceComponent(index, component);
    }

    public void RemoveInputBuildingsBoost() {
        RemoveComponent(InputComponentsLookup.InputBuildingsBoost);
    }

    public InputBuyResearchComponent inputBuyResearch { get { return (InputBuyResearchComponent)GetComponent(InputComponentsLookup.InputBuyResearch); } }
    public bool hasInputBuyResearch { get { return HasComponent(InputComponentsLookup.InputBuyResearch); } }

    /// <summary>
    /// Stores only the reference to the ResearchData passed in. Whatever a system later reads
    /// depends on that object remaining unchanged.
    /// </summary>
    public void AddInputBuyResearch(ResearchData newData) {
        var index = InputComponentsLookup.InputBuyResearch;
        var component = (InputBuyResearchComponent)CreateComponent(index, typeof(InputBuyResearchComponent));
        component.data = newData;
        AddComponent(index, component);
    }

    public void ReplaceInputBuyResearch(ResearchData newData) {
        var index = InputComponentsLookup.InputBuyResearch;
        var component = (InputBuyResearchComponent)CreateComponent(index, typeof(InputBuyResearchComponent));
        component.data = newData;
        ReplaceComponent(index, component);
    }

    public void RemoveInputBuyResearch() {
        RemoveComponent(InputComponentsLookup.InputBuyResearch);
    }

    public InputBuyStationComponent inputBuyStation { get { return (InputBuyStationComponent)GetComponent(InputComponentsLookup.InputBuyStation); } }
    public bool hasInputBuyStation { get { return HasComponent(InputComponentsLookup.InputBuyStation); } }

    /// <summary>
    /// Both fields are required together. A Replace call with only a new stationId is not possible,
    /// so forFree must be passed again each time.
    /// </summary>
    public void AddInputBuyStation(int newStationId, bool newForFree) {
        var index = InputComponentsLookup.InputBuyStation;
        var component = (InputBuyStationComponent)CreateComponent(index, typeof(InputBuyStationComponent));
        component.stationId = newStationId;
        component.forFree = newForFree;
        AddComponent(index, component);
    }

    public void ReplaceInputBuyStation(int newStationId, bool newForFree) {
        var index = InputComponentsLookup.InputBuyStation;
        var component = (InputBuyStationComponent)CreateComponent(index, typeof(InputBuyStationComponent));
        component.stationId = newStationId;
        component.forFree = newForFree;
        ReplaceComponent(index, component);
    }

    public void RemoveInputBuyStation() {
        RemoveComponent(InputComponentsLookup.InputBuyStation);
    }

    public InputBuyUpgradeComponent inputBuyUpgrade { get { return (InputBuyUpgradeComponent)GetComponent(InputComponentsLookup.InputBuyUpgrade); } }
    public bool hasInputBuyUpgrade { get { return HasComponent(InputComponentsLookup.InputBuyUpgrade); } }

    public void AddInputBuyUpgrade(UpgradeData newData) {
        var index = InputComponentsLookup.InputBuyUpgrade;
        var component = (InputBuyUpgradeComponent)CreateComponent(index, typeof(InputBuyUpgradeComponent));
        component.data = newData;
        AddComponent(index, component);
    }

    public void ReplaceInputBuyUpgrade(UpgradeData newData) {
        var index = InputComponentsLookup.InputBuyUpgrade;
        var component = (InputBuyUpgradeComponent)CreateComponent(index, typeof(InputBuyUpgradeComponent));
        component.data = newData;
        ReplaceComponent(index, component);
    }

    public void RemoveInputBuyUpgrade() {
        RemoveComponent(InputComponentsLookup.InputBuyUpgrade);
    }

    public InputCheatComponent inputCheat { get { return (InputCheatComponent)GetComponent(InputComponentsLookup.InputCheat); } }
    public bool hasInputCheat { get { return HasComponent(InputComponentsLookup.InputCheat); } }

    /// <summary>
    /// Holds a CheatType value. Re-sending the same cheat while the component is still attached
    /// needs ReplaceInputCheat, because a second Add throws.
    /// </summary>
    public void AddInputCheat(CheatType newId) {
        var index = InputComponentsLookup.InputCheat;
        var component = (InputCheatComponent)CreateComponent(index, typeof(InputCheatComponent));
        component.id = newId;
        AddComponent(index, component);
    }

    public void ReplaceInputCheat(CheatType newId) {
        var index = InputComponentsLookup.InputCheat;
        var component = (InputCheatComponent)CreateComponent(index, typeof(InputCheatComponent));
        component.id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveInputCheat() {
        RemoveComponent(InputComponentsLookup.InputCheat);
    }

    public InputClickSuperShipComponent inputClickSuperShip { get { return (InputClickSuperShipComponent)GetComponent(InputComponentsLookup.InputClickSuperShip); } }
    public bool hasInputClickSuperShip { get { return HasComponent(InputComponentsLookup.InputClickSuperShip); } }

    /// <summary>
    /// Carries a single int. Because the component is keyed only by its index, an entity holds at
    /// most one click value at a time, and a second click before removal must replace the first.
    /// </summary>
    public void AddInputClickSuperShip(int newValue) {
        var index = InputComponentsLookup.InputClickSuperShip;
        var component = (InputClickSuperShipComponent)CreateComponent(index, typeof(InputClickSuperShipComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputClickSuperShip(int newValue) {
        var index = InputComponentsLookup.InputClickSuperShip;
        var component = (InputClickSuperShipComponent)CreateComponent(index, typeof(InputClickSuperShipComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputClickSuperShip() {
        RemoveComponent(InputComponentsLookup.InputClickSuperShip);
    }

    public InputDoubleIncomeComponent inputDoubleIncome { get { return (InputDoubleIncomeComponent)GetComponent(InputComponentsLookup.InputDoubleIncome); } }
    public bool hasInputDoubleIncome { get { return HasComponent(InputComponentsLookup.InputDoubleIncome); } }

    /// <summary>
    /// Parameter order is money then science, the same as AddInputSubsidy but the reverse of
    /// AddSkipTime. Swapping the arguments compiles silently because both are EngNotation.
    /// </summary>
    public void AddInputDoubleIncome(EngNotation newMoney, EngNotation newScience) {
        var index = InputComponentsLookup.InputDoubleIncome;
        var component = (InputDoubleIncomeComponent)CreateComponent(index, typeof(InputDoubleIncomeComponent));
        component.money = newMoney;
        component.science = newScience;
        AddComponent(index, component);
    }

    public void ReplaceInputDoubleIncome(EngNotation newMoney, EngNotation newScience) {
        var index = InputComponentsLookup.InputDoubleIncome;
        var component = (InputDoubleIncomeComponent)CreateComponent(index, typeof(InputDoubleIncomeComponent));
        component.money = newMoney;
        component.science = newScience;
        ReplaceComponent(index, component);
    }

    public void RemoveInputDoubleIncome() {
        RemoveComponent(InputComponentsLookup.InputDoubleIncome);
    }

    public InputEraseComponent inputErase { get { return (InputEraseComponent)GetComponent(InputComponentsLookup.InputErase); } }
    public bool hasInputErase { get { return HasComponent(InputComponentsLookup.InputErase); } }

    /// <summary>
    /// Like AddInputBuild, this keeps the caller's list object itself, so the positions should not
    /// be mutated once the request has been added.
    /// </summary>
    public void AddInputErase(List<Point> newPositions) {
        var index = InputComponentsLookup.InputErase;
        var component = (InputEraseComponent)CreateComponent(index, typeof(InputEraseComponent));
        component.positions = newPositions;
        AddComponent(index, component);
    }

    public void ReplaceInputErase(List<Point> newPositions) {
        var index = InputComponentsLookup.InputErase;
        var component = (InputEraseComponent)CreateComponent(index, typeof(InputEraseComponent));
        component.positions = newPositions;
        ReplaceComponent(index, component);
    }

    public void RemoveInputErase() {
        RemoveComponent(InputComponentsLookup.InputErase);
    }

    public InputLaunchSuperShipComponent inputLaunchSuperShip { get { return (InputLaunchSuperShipComponent)GetComponent(InputComponentsLookup.InputLaunchSuperShip); } }
    public bool hasInputLaunchSuperShip { get { return HasComponent(InputComponentsLookup.InputLaunchSuperShip); } }

    /// <summary>
    /// Mirrors the click-super-ship accessors with a separate index, so a launch and a click can
    /// sit on the same entity at once.
    /// </summary>
    public void AddInputLaunchSuperShip(int newValue) {
        var index = InputComponentsLookup.InputLaunchSuperShip;
        var component = (InputLaunchSuperShipComponent)CreateComponent(index, typeof(InputLaunchSuperShipComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputLaunchSuperShip(int newValue) {
        var index = InputComponentsLookup.InputLaunchSuperShip;
        var component = (InputLaunchSuperShipComponent)CreateComponent(index, typeof(InputLaunchSuperShipComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputLaunchSuperShip() {
        RemoveComponent(InputComponentsLookup.InputLaunchSuperShip);
    }

    public InputRefillComponent inputRefill { get { return (InputRefillComponent)GetComponent(InputComponentsLookup.InputRefill); } }
    public bool hasInputRefill { get { return HasComponent(InputComponentsLookup.InputRefill); } }

    /// <summary>
    /// Point is passed as given, with no bounds check here. Any range limits on pos must be
    /// enforced by the code that handles the request.
    /// </summary>
    public void AddInputRefill(Point newPos) {
        var index = InputComponentsLookup.InputRefill;
        var component = (InputRefillComponent)CreateComponent(index, typeof(InputRefillComponent));
        component.pos = newPos;
        AddComponent(index, component);
    }

    public void ReplaceInputRefill(Point newPos) {
        var index = InputComponentsLookup.InputRefill;
        var component = (InputRefillComponent)CreateComponent(index, typeof(InputRefillComponent));
        component.pos = newPos;
        ReplaceComponent(index, component);
    }

    public void RemoveInputRefill() {
        RemoveComponent(InputComponentsLookup.InputRefill);
    }

    public InputRemoveObstacleComponent inputRemoveObstacle { get { return (InputRemoveObstacleComponent)GetComponent(InputComponentsLookup.InputRemoveObstacle); } }
    public bool hasInputRemoveObstacle { get { return HasComponent(InputComponentsLookup.InputRemoveObstacle); } }

    /// <summary>
    /// Position and removal type travel together, so replacing one requires passing the other again
    /// unchanged.
    /// </summary>
    public void AddInputRemoveObstacle(Point newPos, RemoveObstacleType newType) {
        var index = InputComponentsLookup.InputRemoveObstacle;
        var component = (InputRemoveObstacleComponent)CreateComponent(index, typeof(InputRemoveObstacleComponent));
        component.pos = newPos;
        component.type = newType;
        AddComponent(index, component);
    }

    public void ReplaceInputRemoveObstacle(Point newPos, RemoveObstacleType newType) {
        var index = InputComponentsLookup.InputRemoveObstacle;
        var component = (InputRemoveObstacleComponent)CreateComponent(index, typeof(InputRemoveObstacleComponent));
        component.pos = newPos;
        component.type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveInputRemoveObstacle() {
        RemoveComponent(InputComponentsLookup.InputRemoveObstacle);
    }

    /// <summary>
    /// Reading this property is a plain has-check. Setting it adds or removes the shared flag
    /// component.
    /// </summary>
    public bool isInputSell {
        get { return HasComponent(InputComponentsLookup.InputSell); }
        set {
            // Adding or removing only when the state actually changes keeps Entitas from throwing.
            // Setting true on an entity already flagged, or false on one not flagged, is then a
            // harmless no-op.
            if (value != isInputSell) {
                var index = InputComponentsLookup.InputSell;
                if (value) {
                    // The shared static instance is attached instead of going through
                    // CreateComponent, because a flag has no per-entity data to fill.
                    AddComponent(index, inputSellComponent);
                } else {
                    // Reached only when the flag is set, so this removal cannot fail on a missing
                    // component.
                    RemoveComponent(index);
                }
            }
        }
    }

    public InputSetSkinComponent inputSetSkin { get { return (InputSetSkinComponent)GetComponent(InputComponentsLookup.InputSetSkin); } }
    public bool hasInputSetSkin { get { return HasComponent(InputComponentsLookup.InputSetSkin); } }

    /// <summary>
    /// The SkinType value is the whole payload. Changing skin on an entity that still carries a
    /// request uses ReplaceInputSetSkin.
    /// </summary>
    public void AddInputSetSkin(SkinType newType) {
        var index = InputComponentsLookup.InputSetSkin;
        var component = (InputSetSkinComponent)CreateComponent(index, typeof(InputSetSkinComponent));
        component.type = newType;
        AddComponent(index, component);
    }

    public void ReplaceInputSetSkin(SkinType newType) {
        var index = InputComponentsLookup.InputSetSkin;
        var component = (InputSetSkinComponent)CreateComponent(index, typeof(InputSetSkinComponent));
        component.type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveInputSetSkin() {
        RemoveComponent(InputComponentsLookup.InputSetSkin);
    }

    public InputSubsidyComponent inputSubsidy { get { return (InputSubsidyComponent)GetComponent(InputComponentsLookup.InputSubsidy); } }
    public bool hasInputSubsidy { get { return HasComponent(InputComponentsLookup.InputSubsidy); } }

    /// <summary>
    /// Money is written before science, the same order as the parameters. A pooled instance gets
    /// both overwritten, so a zero or missing value must be passed explicitly rather than left out.
    /// </summary>
    public void AddInputSubsidy(EngNotation newMoney, EngNotation newScience) {
        var index = InputComponentsLookup.InputSubsidy;
        var component = (InputSubsidyComponent)CreateComponent(index, typeof(InputSubsidyComponent));
        component.money = newMoney;
        component.science = newScience;
        AddComponent(index, component);
    }

    public void ReplaceInputSubsidy(EngNotation newMoney, EngNotation newScience) {
        var index = InputComponentsLookup.InputSubsidy;
        var component = (InputSubsidyComponent)CreateComponent(index, typeof(InputSubsidyComponent));
        component.money = newMoney;
        component.science = newScience;
        ReplaceComponent(index, component);
    }

    public void RemoveInputSubsidy() {
        RemoveComponent(InputComponentsLookup.InputSubsidy);
    }

    public PurchaseComponent purchase { get { return (PurchaseComponent)GetComponent(InputComponentsLookup.Purchase); } }
    public bool hasPurchase { get { return HasComponent(InputComponentsLookup.Purchase); } }

    /// <summary>
    /// The Product type comes from UnityEngine.Purchasing. The component keeps that object
    /// reference as given, and a single entity can hold only one purchase at a time.
    /// </summary>
    public void AddPurchase(Product newProduct) {
        var index = InputComponentsLookup.Purchase;
        var component = (PurchaseComponent)CreateComponent(index, typeof(PurchaseComponent));
        component.product = newProduct;
        AddComponent(index, component);
    }

    public void ReplacePurchase(Product newProduct) {
        var index = InputComponentsLookup.Purchase;
        var component = (PurchaseComponent)CreateComponent(index, typeof(PurchaseComponent));
        component.product = newProduct;
        ReplaceComponent(index, component);
    }

    public void RemovePurchase() {
        RemoveComponent(InputComponentsLookup.Purchase);
    }

    public SkipTimeComponent skipTime { get { return (SkipTimeComponent)GetComponent(InputComponentsLookup.SkipTime); } }
    public bool hasSkipTime { get { return HasComponent(InputComponentsLookup.SkipTime); } }

    /// <summary>
    /// Takes seconds first, then science and then money, which is a different order from the
    /// subsidy and double-income methods. Check the argument order when passing two EngNotation
    /// values.
    /// </summary>
    public void AddSkipTime(float newSeconds, EngNotation newScience, EngNotation newMoney) {
        var index = InputComponentsLookup.SkipTime;
        var component = (SkipTimeComponent)CreateComponent(index, typeof(SkipTimeComponent));
        component.seconds = newSeconds;
        component.science = newScience;
        component.money = newMoney;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing overwrites all three values together, so a caller updating only seconds must pass
    /// the current science and money again.
    /// </summary>
    public void ReplaceSkipTime(float newSeconds, EngNotation newScience, EngNotation newMoney) {
        var index = InputComponentsLookup.SkipTime;
        var component = (SkipTimeComponent)CreateComponent(index, typeof(SkipTimeComponent));
        component.seconds = newSeconds;
        component.science = newScience;
        component.money = newMoney;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the component lets the entity stop matching any group that requires SkipTime. Like
    /// the other Remove methods, it throws if the component was never added.
    /// </summary>
    public void RemoveSkipTime() {
        RemoveComponent(InputComponentsLookup.SkipTime);
    }
}
