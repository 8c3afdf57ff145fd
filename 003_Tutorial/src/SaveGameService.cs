using System;
using System.Collections.Generic;
using UnityEngine;

public static class SaveGameService
{
    public static void SaveEconomic(Contexts contexts, EconomicSave buffer)
    {
        buffer.coins = (int)contexts.economic.coinResource.value;
        buffer.coinIncome = (int)contexts.economic.defaultIncome.value;
        buffer.coinModifier = contexts.economic.incomeModifier.value;

        buffer.discoverCurves = (int)contexts.economic.discoverCurvesResource.value;
        buffer.experience = (int)contexts.economic.experienceResource.value;
        buffer.ascendPowerModifier = contexts.economic.ascendPowerModifier.value;

        buffer.launchTime = contexts.economic.launchIncomeResource.remainingTime;
        buffer.startMapTimeStamp = contexts.economic.startMapTimeStamp.value.ToBinary();
    }

    public static void SaveMap(Contexts contexts, MapSave buffer)
    {
        buffer.address = contexts.economic.currentAddress.value;
        buffer.cellsBuilt = (int)contexts.economic.builtCellsCount.value;
        buffer.maxDiscoveredColumn = (int)contexts.game.discoveredColumns.value;
    }

    public static void SaveInventory(Contexts contexts, InventorySave buffer)
    {
        buffer.preseedLevel = (int)contexts.economic.preseedLevelResource.value;
        buffer.freeFlights = (int)contexts.economic.freeFlightResource.value;
    }

    public static void SaveTutorial(Contexts contexts, TutorialSave buffer)
    {
        buffer.tutorialStep = (int)contexts.economic.tutorialStepResource.value;
        buffer.tutorialOfficesCount = (int)contexts.economic.tutorialOfficesCountResource.value;
    }

    public static void SaveBuildingsProto(Contexts contexts, BuildingsProtoSave save)
    {
        SaveBuildings(contexts, save.buildings);
    }

    private static void SaveUpgrades(Contexts contexts, List<UpgradeSave> buffer)
    {
        string id;
        BuildingData buildingData;
        var purchasedUpgrades = contexts.game.playerResource.value.purchasedUpgradesIds;
        var buildingEntities = contexts.game.GetEntities(GameMatcher.BuildingData);

        foreach (var e in buildingEntities)
        {
            if (!e.isDefaultBuilding)
                continue;

            buildingData = e.buildingData.value;

            for (byte upgradeId = 0; upgradeId < buildingData.Upgrades.Length; upgradeId++)
            {
                id = GameIdsExtensions.BuildUpgradeId(buildingData.Id, upgradeId);

                if (purchasedUpgrades.Contains(id))
                {
                    buffer.Add(new UpgradeSave
                    {
                        id = id,
                        purchaseTime = e.buildingProgress.purchasedTime[upgradeId],
                    });
                }
            }
        }
    }

    private static void SaveResearches(Contexts contexts, List<ResearchSave> buffer)
    {
        var studiedResearches = contexts.game.playerResource.value.purchasedResearchesIds;
        var researchEntities = contexts.game.GetEntities(GameMatcher.ResearchData);

        foreach (var e in researchEntities)
        {
            string id = e.researchData.value.Id;

            if (studiedResearches.Contains(id))
            {
                buffer.Add(new ResearchSave { id = id, purchaseTime = e.purchasableState.purchasedTime });
            }
        }
    }

    private static void SaveBuildings(Contexts contexts, List<BuildingPackSave> buffer)
    {
        SafeArea area;
        BuildingDataView view;
        BuildingData data;
        BuildingPackSave pack;
        BuildingPackSave packCast;
        var buildingEntities = contexts.game.GetEntities(GameMatcher.AllOf(
                GameMatcher.BuildingsPackLevel, GameMatcher.Leveling, GameMatcher.BuildingDataView));

        for (int i = 0; i < buildingEntities.Length; i++)
        {
            var e = buildingEntities[i];
            if (!e.isPlacingCompleted)
            {
                continue;
            }

            area = e.areaData.value;
            view = e.buildingDataView.value;
            data = e.buildingData.value;

            string canonicalId = data.Id.NotClone();
            pack = buffer.Find(b => b.id == canonicalId);

            if (pack == null)
            {
                pack = new BuildingPackSave
                {
                    id = canonicalId,
                    oriX = area.position.Column,
                    oriY = area.position.Row,
                    w = area.width,
                    h = area.height,
                    ori = (int)area.orientation,
                    lvl = e.buildingLevel.value,
                    cx = view.CenterX,
                    cy = view.CenterY,
                };
                buffer.Add(pack);
            }
            else
            {
                packCast = pack;
                packCast.lvl += e.buildingLevel.value - 1;
            }

            if (e.hasAllocatedResource)
            {
                for (int j = 0; j < data.Resources.Length; j++)
                {
                    int index = Array.FindIndex(pack.resources, r => r.id == data.Resources[j].Id);
                    if (index < 0)
                    {
                        Array.Resize(ref pack.resources, pack.resources.Length + 1);
                        pack.resources[pack.resources.Length - 1] = new ResourceSave
                        {
                            id = data.Resources[j].Id,
                            value = e.allocatedResource.values[j],
                            used = e.allocatedResource.usedValues[j],
                        };
                    }
                    else
                    {
                        pack.resources[index].value += e.allocatedResource.values[j];
                    }
                }
            }
        }
    }

    private static void SaveEngineers(Contexts contexts, List<EngineersSave> buffer)
    {
        var buildingsEngineerEntities = contexts.game.GetEntities(GameMatcher.AllOf(
                GameMatcher.BuildingData, GameMatcher.HiredEngineer));

        foreach (var engineerEntity in buildingsEngineerEntities)
        {
            if (engineerEntity.isDefaultBuilding)
                continue;

            string canonicalId = engineerEntity.buildingData.value.Id.NotClone();
            var engineerSave = buffer.Find(e => e.id == canonicalId);

            if (engineerSave == null)
            {
                engineerSave = new EngineersSave { id = canonicalId };
                buffer.Add(engineerSave);
            }

            engineerSave.count += 1;
        }
    }

    private static void SaveStations(Contexts contexts, List<StationSave> buffer)
    {
        var stationEntities = contexts.game.GetEntities(GameMatcher.AllOf(
                GameMatcher.Origins, GameMatcher.HangarView, GameMatcher.StationState));

        StationSave stationSave;

        foreach (var stationEntity in stationEntities)
        {
            int index = buffer.FindIndex(s => s.stationId == stationEntity.id.value);
            if (index < 0)
            {
                buffer.Add(new StationSave { stationId = stationEntity.id.value });
                index = buffer.Count - 1;
            }
            stationSave = buffer[index];
            stationSave.state = stationEntity.stationState.value;
            stationSave.hangarView = stationEntity.hangarView.value;
            stationSave.origins = stationEntity.origins;
            stationSave.freeFlightState = stationEntity.freeFlightState.value;
            stationSave.flightTimer = stationEntity.flightTimer.value;
            buffer[index] = stationSave;
        }
    }
}
