/*
 * Gives the economic context one-entity accessors for its unique components, each component living
 * on its own entity. Every component follows one pattern: a getter finds the entity through its
 * group, the plain accessor reads the component from it, and the has-flag tests for null. Set
 * creates the entity and refuses a second one, Replace updates the existing entity or falls back
 * to Set, and Remove destroys the entity. No field state is kept; each access queries the group
 * again.
 */
using Entitas;
using System.Collections.Generic;

public sealed partial class EconomicContext : Entitas.Context<EconomicEntity> {

    /// <summary>
    /// GetSingleEntity gives null for an empty group and throws if more than one entity matches, so
    /// at most one entity may carry BuildingsBoost. Attaching it to a second entity by other means
    /// makes every accessor below throw.
    /// </summary>
    public EconomicEntity buildingsBoostEntity { get { return GetGroup(EconomicMatcher.BuildingsBoost).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the entity without a null check, so reading it while hasBuildingsBoost is false
    /// throws a NullReferenceException.
    /// </summary>
    public BuildingsBoostComponent buildingsBoost { get { return buildingsBoostEntity.buildingsBoost; } }
    public bool hasBuildingsBoost { get { return buildingsBoostEntity != null; } }

    /// <summary>
    /// Stores the multiplier and ads flag on a newly created entity. The check runs first, so a
    /// second call throws an EntitasException rather than creating a duplicate that would break the
    /// single-entity lookup.
    /// </summary>
    public EconomicEntity SetBuildingsBoost(float newMultiplier, bool newAds) {
        if (hasBuildingsBoost) {
            throw new Entitas.EntitasException("Could not set BuildingsBoost!\n" + this + " already has an entity with BuildingsBoostComponent!",
                "You should check if the context already has a buildingsBoostEntity before setting it or use context.ReplaceBuildingsBoost().");
        }
        var entity = CreateEntity();
        entity.AddBuildingsBoost(newMultiplier, newAds);

        return entity;
    }

    /// <summary>
    /// Serves both the first and later updates: with no entity it goes through SetBuildingsBoost,
    /// otherwise it replaces the component on the existing entity. Calls with (1.5, false) and then
    /// (2, true) leave exactly one entity holding 2 and true.
    /// </summary>
    public void ReplaceBuildingsBoost(float newMultiplier, bool newAds) {
        var entity = buildingsBoostEntity;
        if (entity == null) {
            entity = SetBuildingsBoost(newMultiplier, newAds);
        } else {
            entity.ReplaceBuildingsBoost(newMultiplier, newAds);
        }
    }

    /// <summary>
    /// Destroys the whole entity rather than only removing the component, so any other component on
    /// that entity disappears too. With no entity present, the null reference throws.
    /// </summary>
    public void RemoveBuildingsBoost() {
        buildingsBoostEntity.Destroy();
    }
    /// <summary>
    /// The selected SkinType lives on its own entity, looked up through the CurrentSkin group each
    /// time the property is read.
    /// </summary>
    public EconomicEntity currentSkinEntity { get { return GetGroup(EconomicMatcher.CurrentSkin).GetSingleEntity(); } }
    public CurrentSkinComponent currentSkin { get { return currentSkinEntity.currentSkin; } }
    public bool hasCurrentSkin { get { return currentSkinEntity != null; } }

    /// <summary>
    /// Example: on an empty context SetCurrentSkin(a) creates one entity. Calling SetCurrentSkin(b)
    /// next throws, whereas ReplaceCurrentSkin(b) would change the value on that same entity.
    /// </summary>
    public EconomicEntity SetCurrentSkin(SkinType newValue) {
        if (hasCurrentSkin) {
            throw new Entitas.EntitasException("Could not set CurrentSkin!\n" + this + " already has an entity with CurrentSkinComponent!",
                "You should check if the context already has a currentSkinEntity before setting it or use context.ReplaceCurrentSkin().");
        }
        var entity = CreateEntity();
        entity.AddCurrentSkin(newValue);

        return entity;
    }

    public void ReplaceCurrentSkin(SkinType newValue) {
        var entity = currentSkinEntity;
        if (entity == null) {
            entity = SetCurrentSkin(newValue);
        } else {
            entity.ReplaceCurrentSkin(newValue);
        }
    }

    /// <summary>
    /// As with each Remove here, nothing guards against a missing entity, so check hasCurrentSkin
    /// first when the skin may be absent.
    /// </summary>
    public void RemoveCurrentSkin() {
        currentSkinEntity.Destroy();
    }
    /// <summary>
    /// Energy keeps an EngNotation amount and an overflow flag together. Each method below takes
    /// both, so neither can be changed alone.
    /// </summary>
    public EconomicEntity energyEntity { get { return GetGroup(EconomicMatcher.Energy).GetSingleEntity(); } }
    public EnergyComponent energy { get { return energyEntity.energy; } }
    public bool hasEnergy { get { return energyEntity != null; } }

    public EconomicEntity SetEnergy(EngNotation newValue, bool newOverflow) {
        if (hasEnergy) {
            throw new Entitas.EntitasException("Could not set Energy!\n" + this + " already has an entity with EnergyComponent!",
                "You should check if the context already has a energyEntity before setting it or use context.ReplaceEnergy().");
        }
        var entity = CreateEntity();
        entity.AddEnergy(newValue, newOverflow);

        return entity;
    }

    /// <summary>
    /// To change only the overflow flag, read the current amount from energy and pass it back
    /// alongside the new flag.
    /// </summary>
    public void ReplaceEnergy(EngNotation newValue, bool newOverflow) {
        var entity = energyEntity;
        if (entity == null) {
            entity = SetEnergy(newValue, newOverflow);
        } else {
            entity.ReplaceEnergy(newValue, newOverflow);
        }
    }

    public void RemoveEnergy() {
        energyEntity.Destroy();
    }
    /// <summary>
    /// Groups three EngNotation figures on one entity: maximum production, production and maximum
    /// store. Set and Replace take them in that order, and since they share a type, swapped
    /// arguments still compile.
    /// </summary>
    public EconomicEntity energyStatsEntity { get { return GetGroup(EconomicMatcher.EnergyStats).GetSingleEntity(); } }
    public EnergyStatsComponent energyStats { get { return energyStatsEntity.energyStats; } }
    public bool hasEnergyStats { get { return energyStatsEntity != null; } }

    public EconomicEntity SetEnergyStats(EngNotation newMaxProduction, EngNotation newProduction, EngNotation newMaxStore) {
        if (hasEnergyStats) {
            throw new Entitas.EntitasException("Could not set EnergyStats!\n" + this + " already has an entity with EnergyStatsComponent!",
                "You should check if the context already has a energyStatsEntity before setting it or use context.ReplaceEnergyStats().");
        }
        var entity = CreateEntity();
        entity.AddEnergyStats(newMaxProduction, newProduction, newMaxStore);

        return entity;
    }

    /// <summary>
    /// Replaces all three statistics at once; a missing entity is created through SetEnergyStats
    /// instead.
    /// </summary>
    public void ReplaceEnergyStats(EngNotation newMaxProduction, EngNotation newProduction, EngNotation newMaxStore) {
        var entity = energyStatsEntity;
        if (entity == null) {
            entity = SetEnergyStats(newMaxProduction, newProduction, newMaxStore);
        } else {
            entity.ReplaceEnergyStats(newMaxProduction, newProduction, newMaxStore);
        }
    }

    public void RemoveEnergyStats() {
        energyStatsEntity.Destroy();
    }
    /// <summary>
    /// Bundles a TimeSpan out time with money and science incomes. The two EngNotation parameters
    /// share a type, so their order in each call matters.
    /// </summary>
    public EconomicEntity fastCalculateEntity { get { return GetGroup(EconomicMatcher.FastCalculate).GetSingleEntity(); } }
    public FastCalculateComponent fastCalculate { get { return fastCalculateEntity.fastCalculate; } }
    public bool hasFastCalculate { get { return fastCalculateEntity != null; } }

    public EconomicEntity SetFastCalculate(System.TimeSpan newOutTime, EngNotation newMoneyIncome, EngNotation newScienceIncome) {
        if (hasFastCalculate) {
            throw new Entitas.EntitasException("Could not set FastCalculate!\n" + this + " already has an entity with FastCalculateComponent!",
                "You should check if the context already has a fastCalculateEntity before setting it or use context.ReplaceFastCalculate().");
        }
        var entity = CreateEntity();
        entity.AddFastCalculate(newOutTime, newMoneyIncome, newScienceIncome);

        return entity;
    }

    public void ReplaceFastCalculate(System.TimeSpan newOutTime, EngNotation newMoneyIncome, EngNotation newScienceIncome) {
        var entity = fastCalculateEntity;
        if (entity == null) {
            entity = SetFastCalculate(newOutTime, newMoneyIncome, newScienceIncome);
        } else {
            entity.ReplaceFastCalculate(newOutTime, newMoneyIncome, newScienceIncome);
        }
    }

    /// <summary>
    /// After this destroy, hasFastCalculate reports false and SetFastCalculate can create the
    /// entity again without throwing.
    /// </summary>
    public void RemoveFastCalculate() {
        fastCalculateEntity.Destroy();
    }
    /// <summary>
    /// Money holds a current value and a maximum value. None of these methods compares the two, so
    /// a value above the maximum is stored as given.
    /// </summary>
    public EconomicEntity moneyEntity { get { return GetGroup(EconomicMatcher.Money).GetSingleEntity(); } }
    public MoneyComponent money { get { return moneyEntity.money; } }
    public bool hasMoney { get { return moneyEntity != null; } }

    public EconomicEntity SetMoney(EngNotation newValue, EngNotation newMaxValue) {
        if (hasMoney) {
            throw new Entitas.EntitasException("Could not set Money!\n" + this + " already has an entity with MoneyComponent!",
                "You should check if the context already has a moneyEntity before setting it or use context.ReplaceMoney().");
        }
        var entity = CreateEntity();
        entity.AddMoney(newValue, newMaxValue);

        return entity;
    }

    /// <summary>
    /// The first call creates the Money entity through SetMoney; each later call replaces the
    /// component on that entity, so the context keeps a single Money entity.
    /// </summary>
    public void ReplaceMoney(EngNotation newValue, EngNotation newMaxValue) {
        var entity = moneyEntity;
        if (entity == null) {
            entity = SetMoney(newValue, newMaxValue);
        } else {
            entity.ReplaceMoney(newValue, newMaxValue);
        }
    }

    public void RemoveMoney() {
        moneyEntity.Destroy();
    }
    /// <summary>
    /// Money statistics pair the maximum offices production with production, both EngNotation and
    /// passed in that order.
    /// </summary>
    public EconomicEntity moneyStatsEntity { get { return GetGroup(EconomicMatcher.MoneyStats).GetSingleEntity(); } }
    public MoneyStatsComponent moneyStats { get { return moneyStatsEntity.moneyStats; } }
    public bool hasMoneyStats { get { return moneyStatsEntity != null; } }

    public EconomicEntity SetMoneyStats(EngNotation newMaxOfficesProduction, EngNotation newProduction) {
        if (hasMoneyStats) {
            throw new Entitas.EntitasException("Could not set MoneyStats!\n" + this + " already has an entity with MoneyStatsComponent!",
                "You should check if the context already has a moneyStatsEntity before setting it or use context.ReplaceMoneyStats().");
        }
        var entity = CreateEntity();
        entity.AddMoneyStats(newMaxOfficesProduction, newProduction);

        return entity;
    }

    public void ReplaceMoneyStats(EngNotation newMaxOfficesProduction, EngNotation newProduction) {
        var entity = moneyStatsEntity;
        if (entity == null) {
            entity = SetMoneyStats(newMaxOfficesProduction, newProduction);
        } else {
            entity.ReplaceMoneyStats(newMaxOfficesProduction, newProduction);
        }
    }

    public void RemoveMoneyStats() {
        moneyStatsEntity.Destroy();
    }

    /// <summary>
    /// The offices multiplier is a single float. Like the other getters, this one throws if the
    /// OfficesProductionMultiplier group ever holds more than one entity.
    /// </summary>
    public EconomicEntity officesProductionMultiplierEntity { get { return GetGroup(EconomicMatcher.OfficesProductionMultiplier).GetSingleEntity(); } }
    public OfficesProductionMultiplierComponent officesProductionMultiplier { get { return officesProductionMultiplierEntity.officesProductionMultiplier; } }
    public bool hasOfficesProductionMultiplier { get { return officesProductionMultiplierEntity != null; } }

    public EconomicEntity SetOfficesProductionMultiplier(float newMultiplier) {
        if (hasOfficesProductionMultiplier) {
            throw new Entitas.EntitasException("Could not set OfficesProductionMultiplier!\n" + this + " already has an entity with OfficesProductionMultiplierComponent!",
                "You should check if the context already has a officesProductionMultiplierEntity before setting it or use context.ReplaceOfficesProductionMultiplier().");
        }
        var entity = CreateEntity();
        entity.AddOfficesProductionMultiplier(newMultiplier);

        return entity;
    }

    /// <summary>
    /// A missing multiplier entity is created on the first replace, so callers need not call Set
    /// first.
    /// </summary>
    public void ReplaceOfficesProductionMultiplier(float newMultiplier) {
        var entity = officesProductionMultiplierEntity;
        if (entity == null) {
            entity = SetOfficesProductionMultiplier(newMultiplier);
        } else {
            entity.ReplaceOfficesProductionMultiplier(newMultiplier);
        }
    }

    public void RemoveOfficesProductionMultiplier() {
        officesProductionMultiplierEntity.Destroy();
    }
    /// <summary>
    /// Office statistics consist of a single EngNotation rate, set once and then updated through
    /// ReplaceOfficesStats.
    /// </summary>
    public EconomicEntity officesStatsEntity { get { return GetGroup(EconomicMatcher.OfficesStats).GetSingleEntity(); } }
    public OfficesStatsComponent officesStats { get { return officesStatsEntity.officesStats; } }
    public bool hasOfficesStats { get { return officesStatsEntity != null; } }

    public EconomicEntity SetOfficesStats(EngNotation newRate) {
        if (hasOfficesStats) {
            throw new Entitas.EntitasException("Could not set OfficesStats!\n" + this + " already has an entity with OfficesStatsComponent!",
                "You should check if the context already has a officesStatsEntity before setting it or use context.ReplaceOfficesStats().");
        }
        var entity = CreateEntity();
        entity.AddOfficesStats(newRate);

        return entity;
    }

    public void ReplaceOfficesStats(EngNotation newRate) {
        var entity = officesStatsEntity;
        if (entity == null) {
            entity = SetOfficesStats(newRate);
        } else {
            entity.ReplaceOfficesStats(newRate);
        }
    }

    /// <summary>
    /// Destroying removes the rate entirely; reading officesStats afterwards throws until it is set
    /// again.
    /// </summary>
    public void RemoveOfficesStats() {
        officesStatsEntity.Destroy();
    }

    /// <summary>
    /// The inventory entity carries a forest tool count, the list of bought skins and a flag for
    /// whether all obstacles are removed.
    /// </summary>
    public EconomicEntity playerInventoryEntity { get { return GetGroup(EconomicMatcher.PlayerInventory).GetSingleEntity(); } }
    public PlayerInventoryComponent playerInventory { get { return playerInventoryEntity.playerInventory; } }
    public bool hasPlayerInventory { get { return playerInventoryEntity != null; } }

    /// <summary>
    /// The caller's skin list reference is passed on as is; this method neither copies it nor
    /// checks it for null.
    /// </summary>
    public EconomicEntity SetPlayerInventory(int newForestTools, System.Collections.Generic.List<SkinType> newBoughtSkins, bool newAllObstaclesRemoved) {
        if (hasPlayerInventory) {
            throw new Entitas.EntitasException("Could not set PlayerInventory!\n" + this + " already has an entity with PlayerInventoryComponent!",
                "You should check if the context already has a playerInventoryEntity before setting it or use context.ReplacePlayerInventory().");
        }
        var entity = CreateEntity();
        entity.AddPlayerInventory(newForestTools, newBoughtSkins, newAllObstaclesRemoved);

        return entity;
    }

    /// <summary>
    /// All three inventory fields are supplied on every replace, so changing one of them means
    /// passing the current values of the other two back in.
    /// </summary>
    public void ReplacePlayerInventory(int newForestTools, System.Collections.Generic.List<SkinType> newBoughtSkins, bool newAllObstaclesRemoved) {
        var entity = playerInventoryEntity;
        if (entity == null) {
            entity = SetPlayerInventory(newForestTools, newBoughtSkins, newAllObstaclesRemoved);
        } else {
            entity.ReplacePlayerInventory(newForestTools, newBoughtSkins, newAllObstaclesRemoved);
        }
    }

    public void RemovePlayerInventory() {
        playerInventoryEntity.Destroy();
    }
    /// <summary>
    /// The premium account is reduced to an integer level on its own entity.
    /// </summary>
    public EconomicEntity premiumAccountEntity { get { return GetGroup(EconomicMatcher.PremiumAccount).GetSingleEntity(); } }
    public PremiumAccountComponent premiumAccount { get { return premiumAccountEntity.premiumAccount; } }
    public bool hasPremiumAccount { get { return premiumAccountEntity != null; } }

    public EconomicEntity SetPremiumAccount(int newLevel) {
        if (hasPremiumAccount) {
            throw new Entitas.EntitasException("Could not set PremiumAccount!\n" + this + " already has an entity with PremiumAccountComponent!",
                "You should check if the context already has a premiumAccountEntity before setting it or use context.ReplacePremiumAccount().");
        }
        var entity = CreateEntity();
        entity.AddPremiumAccount(newLevel);

        return entity;
    }

    /// <summary>
    /// Example: with no entity, ReplacePremiumAccount(1) creates one at level 1. A later
    /// ReplacePremiumAccount(2) updates that entity to level 2 instead of creating another.
    /// </summary>
    public void ReplacePremiumAccount(int newLevel) {
        var entity = premiumAccountEntity;
        if (entity == null) {
            entity = SetPremiumAccount(newLevel);
        } else {
            entity.ReplacePremiumAccount(newLevel);
        }
    }

    public void RemovePremiumAccount() {
        premiumAccountEntity.Destroy();
    }
    /// <summary>
    /// Science is a single EngNotation value, looked up through the Science group like the other
    /// unique components.
    /// </summary>
    public EconomicEntity scienceEntity { get { return GetGroup(EconomicMatcher.Science).GetSingleEntity(); } }
    public ScienceComponent science { get { return scienceEntity.science; } }
    public bool hasScience { get { return scienceEntity != null; } }

    public EconomicEntity SetScience(EngNotation newValue) {
        if (hasScience) {
            throw new Entitas.EntitasException("Could not set Science!\n" + this + " already has an entity with ScienceComponent!",
                "You should check if the context already has a scienceEntity before setting it or use context.ReplaceScience().");
        }
        var entity = CreateEntity();
        entity.AddScience(newValue);

        return entity;
    }

    /// <summary>
    /// Repeated science updates go through here, since SetScience throws once the Science entity
    /// exists.
    /// </summary>
    public void ReplaceScience(EngNotation newValue) {
        var entity = scienceEntity;
        if (entity == null) {
            entity = SetScience(newValue);
        } else {
            entity.ReplaceScience(newValue);
        }
    }

    public void RemoveScience() {
        scienceEntity.Destroy();
    }
    /// <summary>
    /// Science statistics hold one EngNotation production figure.
    /// </summary>
    public EconomicEntity scienceStatsEntity { get { return GetGroup(EconomicMatcher.ScienceStats).GetSingleEntity(); } }
    public ScienceStatsComponent scienceStats { get { return scienceStatsEntity.scienceStats; } }
    public bool hasScienceStats { get { return scienceStatsEntity != null; } }

    public EconomicEntity SetScienceStats(EngNotation newProduction) {
        if (hasScienceStats) {
            throw new Entitas.EntitasException("Could not set ScienceStats!\n" + this + " already has an entity with ScienceStatsComponent!",
                "You should check if the context already has a scienceStatsEntity before setting it or use context.ReplaceScienceStats().");
        }
        var entity = CreateEntity();
        entity.AddScienceStats(newProduction);

        return entity;
    }

    public void ReplaceScienceStats(EngNotation newProduction) {
        var entity = scienceStatsEntity;
        if (entity == null) {
            entity = SetScienceStats(newProduction);
        } else {
            entity.ReplaceScienceStats(newProduction);
        }
    }

    /// <summary>
    /// Destroys the science statistics entity; afterwards scienceStatsEntity returns null and
    /// hasScienceStats reports false until a new Set or Replace.
    /// </summary>
    public void RemoveScienceStats() {
        scienceStatsEntity.Destroy();
    }
}
