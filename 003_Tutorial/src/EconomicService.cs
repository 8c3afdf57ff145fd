using Entitas;
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class EconomicService {

    Contexts _contexts;
    StaticDatabase _staticDatabase;

    public EconomicService(Contexts contexts, EntityService entityService, StaticDatabase staticDatabase) {
        _contexts = contexts;
        _staticDatabase = staticDatabase;
    }

    public void Init(Contexts contexts, StaticDatabase staticDatabase) {
        _contexts = contexts;
        _staticDatabase = staticDatabase;

        SyncStats();
    }

    public void Deinit() {
        _contexts = null;
        _staticDatabase = null;
    }

    public static void ChangeStatsForBuilding(BuildingData data, int count, BuildingProtoComponent proto, MoneyStatsComponent moneyStats, EnergyStatsComponent energyStats, ScienceStatsComponent researchStats) {
        AddProduction(data.type, proto.production * count, moneyStats, energyStats, researchStats);
    }

    /// <summary>
    /// What a working building adds to the stats, by its type: energy plants energy, batteries energy store,
    /// research buildings science, offices and ships money.
    /// </summary>
    static void AddProduction(BuildingType type, EngNotation production, MoneyStatsComponent moneyStats, EnergyStatsComponent energyStats, ScienceStatsComponent researchStats) {
        switch (type) {
            case BuildingType.Energy:
                energyStats.production += production;
                energyStats.maxProduction = EngNotation.Max(energyStats.maxProduction, production);
                break;
            case BuildingType.Battery:
                energyStats.maxStore += production;
                break;
            case BuildingType.Research:
                researchStats.production += production;
                break;
            case BuildingType.Office:
                moneyStats.production += production;
                moneyStats.maxOfficesProduction = EngNotation.Max(moneyStats.maxOfficesProduction, production);
                break;
            case BuildingType.Ship:
                moneyStats.production += production;
                break;
        }
    }

    /// <summary>Boosts the production of every building by the multiplier until the boost's timer runs out.</summary>
    public void AddInputBuildingsBoost(float multiplier, float seconds, bool ads) {
        var economic = _contexts.economic;

        economic.ReplaceBuildingsBoost(multiplier, ads);
        economic.buildingsBoostEntity.ReplaceTimer(TimerType.Production, EntityService.ConvertTimerToExpiration(_contexts.game, Settings.SecondsToTicks(seconds)));
    }

    /// <summary>
    /// Counts the production of every working building again, with the ascension bonus, the buildings boost, the
    /// offices multiplier and the premium account, and the energy store of the database and the batteries; the
    /// offices' rate is the money that the working offices make.
    /// </summary>
    public void SyncStats() {
        var moneyStats = new MoneyStatsComponent();
        var energyStats = new EnergyStatsComponent { maxStore = _staticDatabase.maxEnergyStore };
        var scienceStats = new ScienceStatsComponent();

        var game = _contexts.game;
        var economic = _contexts.economic;
        int ascension = game.hasAscension ? game.ascension.value : 0;
        float boost = economic.hasBuildingsBoost ? economic.buildingsBoost.multiplier : 1f;
        float offices = economic.hasOfficesProductionMultiplier ? economic.officesProductionMultiplier.multiplier : 1f;
        float premium = economic.hasPremiumAccount && economic.premiumAccount.level > 0 ? Settings.GetPremiumModByLevel(economic.premiumAccount.level - 1) : 1f;
        var officesRate = EngNotation.zero;

        foreach (GameEntity building in game.GetEntities(GameMatcher.AllOf(GameMatcher.Building, GameMatcher.Active))) {
            if (!building.active.value) {
                continue;
            }

            var protos = game.GetEntitiesWithBuildingProto(building.building.id);
            if (protos.Count == 0) {
                continue;
            }

            EngNotation production = building.hasShip ? building.ship.production : protos.First().buildingProto.production;
            production = AscensionModifiedProduction(ascension, production) * boost;
            if (building.building.type == BuildingType.Office) {
                production = production * offices;
            }
            if (building.building.type == BuildingType.Office || building.building.type == BuildingType.Ship) {
                production = production * premium;
            }

            AddProduction(building.building.type, production, moneyStats, energyStats, scienceStats);
            if (building.building.type == BuildingType.Office) {
                officesRate += production;
            }
        }

        UpdateEconomicStats(economic, moneyStats, energyStats, scienceStats);
        economic.ReplaceOfficesStats(officesRate);

        // Each working engineer building has an engineer; those at work on an obstacle are not free.
        int engineers = game.GetEntitiesWithBuilding(BuildingType.Engineers).Count(b => b.active.value);
        int working = game.GetEntities(GameMatcher.AllOf(GameMatcher.Obstacle, GameMatcher.Timer)).Length;
        game.ReplaceEngineers(Math.Max(engineers - working, 0), engineers);
    }

    /// <summary>The player gets the money and science given.</summary>
    public void AddIncome(EngNotation money, EngNotation science) {
        var economic = _contexts.economic;
        var total = economic.money.value + money;
        economic.ReplaceMoney(total, EngNotation.Max(total, economic.money.maxValue));
        economic.ReplaceScience(economic.science.value + science);
    }

    /// <summary>The money (or science) that the buildings make in the given seconds.</summary>
    public EngNotation Income(bool science, float seconds) {
        var economic = _contexts.economic;
        return (science ? economic.scienceStats.production : economic.moneyStats.production) * seconds;
    }

    /// <summary>
    /// A subsidy of money: a share (SUBSIDY_PERCENT_OF_MAX) of the most money the player had, or the money the buildings
    /// make in SUBSIDY_INCOME_SECONDS, whichever is more; of science: the science they make in that time. At least
    /// SUBSIDY_MIN.
    /// </summary>
    public EngNotation Subsidy(bool science) {
        var economic = _contexts.economic;
        var reward = science
            ? Income(true, Settings.SUBSIDY_INCOME_SECONDS)
            : EngNotation.Max(economic.money.maxValue * Settings.SUBSIDY_PERCENT_OF_MAX, Income(false, Settings.SUBSIDY_INCOME_SECONDS));
        return EngNotation.Max(reward, Settings.SUBSIDY_MIN);
    }

    /// <summary>Adds what the buildings make in the given seconds to the resources.</summary>
    public static void ChangeResourcesForBuildingInTime(BuildingData data, int count, BuildingProtoComponent proto, float seconds, MoneyComponent money, EnergyComponent energy, ScienceComponent research) {
        EngNotation made = proto.production * count * seconds;
        switch (data.type) {
            case BuildingType.Energy:
                energy.value += made;
                break;
            case BuildingType.Research:
                research.value += made;
                break;
            case BuildingType.Office:
            case BuildingType.Ship:
                money.value += made;
                break;
        }
    }

    public static void UpdateEconomicStats(EconomicContext economicContext, MoneyStatsComponent moneyStats,
            EnergyStatsComponent energyStats,
            ScienceStatsComponent researchStats) {
        economicContext.ReplaceMoneyStats(moneyStats.maxOfficesProduction, moneyStats.production);
        economicContext.ReplaceEnergyStats(energyStats.maxProduction, energyStats.production, energyStats.maxStore);
        economicContext.ReplaceScienceStats(researchStats.production);
    }

    /// <summary>Each ascension makes production ASCENSION_MODIFIER times as large.</summary>
    public static EngNotation AscensionModifiedProduction(int ascensionValue, EngNotation production) {
        return production * Math.Pow(Settings.ASCENSION_MODIFIER, ascensionValue);
    }
}
