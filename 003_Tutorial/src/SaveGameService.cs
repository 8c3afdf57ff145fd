/*
 * Turns live entity state into the save buffers. Save runs one writer per section, each
 * overwriting its part of PlayerSave from the economic and game contexts, and then Write stores
 * the result. The map lists are rebuilt from scratch on every save. The exception is stations:
 * they keep obstacles removed earlier, which are read from the previous list before it is
 * replaced. Timers are stored as ticks left, the form CreateGameSystem turns back into expiries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

/// <summary>
/// Writes the world into the player's save: the economy, the map (stations with their damaged obstacles, buildings,
/// working engineers, researches and upgrades), the inventory, the tutorial stage and the buildings' prototypes.
/// </summary>
public static class SaveGameService
{
    /// <summary>Fills the save from the world and writes it to the persistent data folder.</summary>
    public static void Save(Contexts contexts, PlayerSave save)
    {
        SaveEconomic(contexts, save.economic);
        SaveMap(contexts, save.map);
        SaveInventory(contexts, save.inventory);
        SaveTutorial(contexts, save.tutorial);
        SaveBuildingsProto(contexts, save.proto);
        save.Write();
    }

    public static void SaveEconomic(Contexts contexts, EconomicSave buffer)
    {
        var economic = contexts.economic;
        buffer.money = economic.money.value;
        buffer.maxMoney = economic.money.maxValue;
        buffer.energy = economic.energy.value;
        buffer.science = economic.science.value;
        buffer.premiumLevel = economic.premiumAccount.level;
        buffer.currentSkin = economic.currentSkin.value;
        buffer.moneyProductionMultiplier = economic.officesProductionMultiplier.multiplier;
        buffer.buildingsBoostMultiplier = economic.buildingsBoost.multiplier;
        var boost = economic.buildingsBoostEntity;
        // With no timer, 0 is stored, and CreateGameSystem reads 0 as no boost, resetting the
        // multiplier to 1.
        buffer.buildingsBoostExpireTime = boost.hasTimer ? EntityService.ConvertTimerFromExpiration(contexts.game, boost.timer.expiresAt) : 0;
        // This is wall-clock UTC in DateTime ticks (100 ns units), not game ticks.
        buffer.lastTick = DateTime.UtcNow.Ticks;
        buffer.ascension = contexts.game.ascension.value;
    }

    public static void SaveMap(Contexts contexts, MapSave buffer)
    {
        buffer.id = contexts.game.map.id;
        // The previous station list is kept so that SaveStations can carry fully removed obstacles
        // over into the new one.
        var before = buffer.stations;
        buffer.stations = new List<StationSave>();
        SaveStations(contexts, buffer.stations, before);
        buffer.buildings = new List<BuildingPackSave>();
        SaveBuildings(contexts, buffer.buildings);
        buffer.engineers = new List<EngineersSave>();
        SaveEngineers(contexts, buffer.engineers);
        buffer.researches = new List<ResearchSave>();
        SaveResearches(contexts, buffer.researches);
        buffer.upgrades = new List<UpgradeSave>();
        SaveUpgrades(contexts, buffer.upgrades);
    }

    public static void SaveInventory(Contexts contexts, InventorySave buffer)
    {
        var inventory = contexts.economic.playerInventory;
        // A single Forest entry holds the whole tool count; CreateGameSystem sums every entry, so
        // the total survives the round trip.
        buffer.tools = new List<ObstacleToolSave> { new ObstacleToolSave { type = ObstacleType.Forest, count = inventory.forestTools } };
        buffer.skins = new List<SkinType>(inventory.boughtSkins);
        buffer.allObstaclesRemoved = inventory.allObstaclesRemoved;
    }

    public static void SaveTutorial(Contexts contexts, TutorialSave buffer)
    {
        // With no tutorial component, stage 0 is stored.
        buffer.stage = contexts.game.hasTutorial ? contexts.game.tutorial.stage : 0;
    }

    public static void SaveBuildingsProto(Contexts contexts, BuildingsProtoSave save)
    {
        save.buildings = contexts.game.GetEntities(GameMatcher.BuildingProto).Select(e => new BuildingProtoSave
        {
            buildingId = e.buildingProto.id,
            upgradeLevel = e.buildingProto.visualUpgradeLevel * Settings.VISUAL_LEVEL_UPGRADE_DIVISOR
        }).ToList();
    }

    private static void SaveUpgrades(Contexts contexts, List<UpgradeSave> buffer)
    {
        foreach (var e in contexts.game.GetEntities(GameMatcher.Upgrade))
        {
            buffer.Add(new UpgradeSave { id = e.upgrade.id, level = e.upgrade.level });
        }
    }

    private static void SaveResearches(Contexts contexts, List<ResearchSave> buffer)
    {
        var researchEntities = contexts.game.GetEntities(GameMatcher.Research);

        foreach (var e in researchEntities)
        {
            buffer.Add(new ResearchSave { id = e.research.id });
        }
    }

    /// <summary>The buildings of each kind, each with its cell and the ticks of lifetime it has left (0: none or spent).</summary>
    private static void SaveBuildings(Contexts contexts, List<BuildingPackSave> buffer)
    {
        BuildingPackSave pack;
        var buildingEntities = contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Building, GameMatcher.Position));

        for (int i = 0; i < buildingEntities.Length; i++)
        {
            var e = buildingEntities[i];
            // Buildings are grouped into one pack per kind; a pack is created the first time its
            // kind is met.
            pack = buffer.Find(b => b.buildingId == e.building.id);

            if (pack == null)
            {
                pack = new BuildingPackSave { buildingId = e.building.id, l = new List<BuildingSave>() };
                buffer.Add(pack);
            }

            // Max turns a negative result from an overdue timer into 0, and CreateGameSystem reads
            // 0 as a spent lifetime.
            int left = e.hasTimer ? EntityService.ConvertTimerFromExpiration(contexts.game, e.timer.expiresAt) : 0;
            pack.l.Add(new BuildingSave { p = e.position.value, t = Math.Max(left, 0) });
        }
    }

    /// <summary>The engineers at work: the obstacle's cell and the ticks of work left.</summary>
    private static void SaveEngineers(Contexts contexts, List<EngineersSave> buffer)
    {
        foreach (var obstacle in contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Obstacle, GameMatcher.Timer)))
        {
            // Every obstacle with a timer of any type is saved as an engineer at work, and on load
            // the timer is re-armed as WorkingEngineer.
            buffer.Add(new EngineersSave { p = obstacle.position.value, t = EntityService.ConvertTimerFromExpiration(contexts.game, obstacle.timer.expiresAt) });
        }
    }

    /// <summary>
    /// Each station, whether it is paid, and the damage done to its obstacles; those taken down before, which the
    /// world no longer holds, stay taken down.
    /// </summary>
    private static void SaveStations(Contexts contexts, List<StationSave> buffer, List<StationSave> before)
    {
        var obstacles = contexts.game.GetEntities(GameMatcher.Obstacle);

        foreach (var stationEntity in contexts.game.GetEntities(GameMatcher.Station))
        {
            var station = stationEntity.station;
            buffer.Add(new StationSave
            {
                id = station.id,
                isPaid = station.isPaid,
                modifiedObstacles = obstacles
                    .Where(o => o.position.stationId == station.id && o.obstacle.hp < Settings.OBSTACLE_HP)
                    .Select(o => new ObstacleSave { pos = o.position.value, damage = Settings.OBSTACLE_HP - o.obstacle.hp })
                    .Concat((before?.FirstOrDefault(s => s.id == station.id)?.modifiedObstacles ?? new List<ObstacleSave>())
                        .Where(o => o.damage >= Settings.OBSTACLE_HP && obstacles.All(e => e.position.value != o.pos)))
                    .ToList()
            });
        }
    }
}
