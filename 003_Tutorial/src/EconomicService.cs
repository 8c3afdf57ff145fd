using Entitas;
using System;
using System.Collections.Generic;

using UnityEngine;
using _GAME.Scripts.Client.Game.Input.Components;

public class EconomicService {

    Contexts _contexts;
    StaticDatabase _staticDatabase;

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
        energyStats.IncomeSeconds += data.Production.Energy * count;
        researchStats.IncomeSeconds += data.Production.Research * count;

        var income = data.Production.Money * count;
        moneyStats.IncomeSeconds += income;
        moneyStats.MaxBuildingIncome = EngNotation.Max(moneyStats.MaxBuildingIncome, proto.IsShip ? income * GameModel.instance.SuperBoost.Product() : income);
    }

    public void AddInputBuildingsBoost(float multiplier, float seconds, bool ads) {
        var game = _contexts.game;

        var boostEntity = game.boosterEntity;
        if (boostEntity == null) {
            boostEntity = game.CreateEntity();
            boostEntity.AddBooster(multiplier, seconds * 2, ads, true);
        } else {
            boostEntity.booster.multiplier += multiplier;
            boostEntity.booster.time += seconds;
            boostEntity.booster.isAds = ads;
        }
    }

    public void SyncStats() {
        var moneyStats = _contexts.economic.moneyStats;
        var energyStats = _contexts.economic.energyStats;
        var scienceStats = _contexts.economic.scienceStats;

        moneyStats.IncomeSeconds.Value = 0;
        moneyStats.LimitSeconds.Value = 0;
        energyStats.IncomeSeconds.Value = 0;
        energyStats.LimitSeconds.Value = 0;
        scienceStats.IncomeSeconds.Value = 0;
        scienceStats.LimitSeconds.Value = 0;
        moneyStats.MaxBuildingIncome.Value = 0;

        var game = _contexts.game;

        if (game.hasOffices) {
            float incomeBoost = game.offices.Part1;
            float limitBoost = (game.hasOffices ? game.offices.Part2 : 0) / 100f;

            moneyStats.IncomeSeconds.Value *= incomeBoost;
            moneyStats.LimitSeconds.Value *= limitBoost;
        }

        GameEntity[] stations = game.GetEntities(GameMatcher.Station);
        for (int i = 0; i < stations.Length; ++i) {
            GameEntity station = stations[i];

            StationInfoComponent info = station.stationInfo;

            if (info.State == StationState.Closed) {
                continue;
            }

            int[] entities = _contexts.game.GetSimpleIndex(GameComponentsLookup.Building).GetEntityIds(station.stationInfo.Id);
            for (int j = 0; j < entities.Length; ++j) {
                GameEntity building = _contexts.game.GetEntityWithId(entities[j]);

                if (building.buildingInfo.State == BuildingState.State1) {
                    continue;
                }

                int count = 1;
                if (building.isBuildingArray) {
                    if (building.hasPersonsActive) {
                        count = building.personsActive.Value;
                    }
                }

                BuildingProtoComponent proto = building.buildingData.Proto;

                if (building.hasBoost) {
                    count = (int)(count * building.boost.Multiplier);
                }

                BuildingData data = building.buildingData.Data;

                EconomicService.ChangeStatsForBuilding(
                    data,
                    count,
                    proto,
                    moneyStats,
                    energyStats,
                    scienceStats
                );
            }
        }

        var infinityLevels = new Dictionary<string, int>();

        GameEntity[] upgrades = game.GetEntities(GameMatcher.Upgrade);
        for (int i = 0; i < upgrades.Length; ++i) {
            GameEntity e = upgrades[i];
            UpgradeComponent comp = e.upgrade;

            UpgradeData data = _staticDatabase.Upgrades.GetData(comp.Index);

            for (int j = 0; j < comp.Level; ++j) {
                var changes = data.Data.Changes[j];

                if (changes.StartAmount != 0 && !infinityLevels.ContainsKey(data.Id))
                    infinityLevels.Add(data.Id, j);

                if (changes.MoneyMultiplier != 0) {
                    moneyStats.Multiplier.Value *= changes.MoneyMultiplier;
                    moneyStats.LimitSeconds.Value *= changes.MoneyMultiplier;
                }

                if (changes.EnergyMultiplier != 0) {
                    energyStats.Multiplier.Value *= changes.EnergyMultiplier;
                    energyStats.LimitSeconds.Value *= changes.EnergyMultiplier;
                }

                if (changes.ResearchMultiplier != 0) {
                    scienceStats.Multiplier.Value *= changes.ResearchMultiplier;
                    scienceStats.LimitSeconds.Value *= changes.ResearchMultiplier;
                }
            }
        }

        GameEntity[] buildings = game.GetEntities(GameMatcher.Building);
        for (int i = 0; i < buildings.Length; ++i) {
            GameEntity b = buildings[i];
            BuildingInfoComponent info = b.buildingInfo;

            if (b.hasBooster) {
                float multiplier = b.booster.Value;
                float seconds = b.booster.Time;

                switch (info.State) {
                    case BuildingState.State2:
                        moneyStats.IncomeSeconds.Value *= multiplier;
                        break;
                    case BuildingState.State3:
                        energyStats.IncomeSeconds.Value *= multiplier;
                        break;
                    case BuildingState.State4:
                        scienceStats.IncomeSeconds.Value *= multiplier;
                        break;

                    case BuildingState.State5:
                        int count = 1;

                        if (b.hasPersonsActive)
                            count += b.personsActive.Value;

                        ChangeResourcesForBuildingInTime(
                            b.buildingData.Data,
                            count,
                            b.buildingData.Proto,
                            seconds,
                            _contexts.economic.money,
                            _contexts.economic.energy,
                            _contexts.economic.science
                        );
                        break;
                }
            }

            if (info.State == BuildingState.State4) {
                BuildingData data = b.buildingData.Data;

                foreach (var kv in data.StartBoosters) {
                    ResearchData researchData = _staticDatabase.Researches.GetData(kv.Key);

                    int level = infinityLevels[researchData.Id];

                    DD.DDTrace("Level: {0}, Data.Name: {1}", level, data.Name);

                    var changes = _staticDatabase.Researches.GetData(researchData.Id).Data.Changes[level];

                    if (changes.StartAmount == 0)
                        continue;

                    float multiplier = kv.Value * changes.StartAmount;

                    scienceStats.IncomeSeconds.Value *= multiplier;
                }
            }
        }
    }

    public static void ChangeResourcesForBuildingInTime(BuildingData data, int count, BuildingProtoComponent proto, float seconds, MoneyComponent money, EnergyComponent energy, ScienceComponent research) {
        switch (proto.Type) {
            case BuildingType.Type7:
                money.Value += data.Starting.Money * count * seconds;
                energy.Value += data.Starting.Energy * count * seconds;
                break;
            case BuildingType.Type8:
                energy.Value += data.Starting.Energy * count * seconds;
                break;
            case BuildingType.Type9:
                research.Value += data.Starting.Science * count * seconds;
                break;
            case BuildingType.Type4:
            case BuildingType.Type5:
            case BuildingType.Type6:
                money.Value += data.Production.Money * count * seconds;
                energy.Value += data.Production.Energy * count * seconds;
                research.Value += data.Production.Research * count * seconds;
                break;
        }
    }

    public static void UpdateEconomicStats(EconomicContext _economic, MoneyStatsComponent moneyStats,
            EnergyStatsComponent energyStats,
            ScienceStatsComponent researchStats) {
        _economic.ReplaceMoneyStats(
            _economic.moneyStats.IncomeSeconds,
            _economic.moneyStats.IncomePrevMinute * 60,
            _economic.moneyStats.Multiplier,
            _economic.moneyStats.LimitSeconds,
            _economic.moneyStats.MaxIncome,
            _economic.moneyStats.MaxBuildingIncome
        );

        _economic.ReplaceEnergyStats(
            _economic.energyStats.IncomeSeconds,
            _economic.energyStats.IncomePrevMinute * 60,
            _economic.energyStats.Multiplier,
            _economic.energyStats.LimitSeconds
        );

        _economic.ReplaceScienceStats(
            _economic.scienceStats.IncomeSeconds,
            _economic.scienceStats.IncomePrevMinute * 60,
            _economic.scienceStats.Multiplier,
            _economic.scienceStats.LimitSeconds
        );
    }

    public static EngNotation AscensionModifiedProduction(int ascensionValue, EngNotation production) {
        return production;
    }
}
