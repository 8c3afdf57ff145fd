using System;
using System.IO;
using System.Linq;
using Entitas;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Tests.Game
{
    /// <summary>The game started through the host, with the internet it checks for answering locally.</summary>
    public sealed class GameRun : IDisposable
    {
        private readonly LocalWeb _web = new LocalWeb();

        public GameRun(string dataPath = null)
        {
            Run = new HostRun("game", dataPath);
            Run.Do("wait 1");
        }

        public HostRun Run { get; }

        public string Output => Run.Output;

        /// <summary>Plays from the startup screen until the map has loaded, and accepts the consent asked on a first start.</summary>
        public GameRun Play()
        {
            Run.Do("call StartupWindow.OnPlayClick", "wait 6", "call GDPRWindow.OnAcceptButtonClick");
            return this;
        }

        public Contexts Contexts => Contexts.sharedInstance;

        /// <summary>Chooses a building in the build list (by its row), taps the cells, approves and closes the list.</summary>
        public void Build(string row, params (int x, int y)[] cells)
        {
            Run.Do("call SharedUI.OnOpenBuildingClick", $"call BusBuildingItem[{row}].OnBuildClick");
            foreach (var (x, y) in cells) Run.Do($"call StrategicCameraControl.TapCell {x} {y}");
            Run.Do("call MapDrawBuildingsWindow.OnApproveBuildClick", "call BusWindow.OnCloseClick");
        }

        public string[] Buildings()
            => Contexts.game.GetEntities(GameMatcher.Building).Select(b => $"{b.building.id}{b.position.value}").OrderBy(s => s).ToArray();

        public static double D(EngNotation value) => value.m * Math.Pow(10, value.o);

        /// <summary>A data folder holding a save with the money and the buildings given, made the seconds given ago.</summary>
        public static string SavedGame(double money, double secondsAgo, params (string id, int x, int y)[] buildings)
            => SavedGame(money, 0, secondsAgo, buildings);

        /// <summary>A data folder holding a save with the money, science and buildings given, made the seconds given ago.</summary>
        public static string SavedGame(double money, double science, double secondsAgo, params (string id, int x, int y)[] buildings)
        {
            var data = HostRun.NewDataPath();
            Directory.CreateDirectory(data);
            var save = new JObject
            {
                ["economic"] = new JObject
                {
                    ["lastTick"] = DateTime.UtcNow.AddSeconds(-secondsAgo).Ticks,
                    ["money"] = new JObject { ["m"] = money, ["o"] = 0 },
                    ["science"] = new JObject { ["m"] = science, ["o"] = 0 },
                },
                ["map"] = new JObject
                {
                    ["id"] = 1,
                    ["stations"] = new JArray(new JObject { ["id"] = 0, ["isPaid"] = true }),
                    ["buildings"] = new JArray(buildings.Select(b => new JObject
                    {
                        ["buildingId"] = b.id,
                        ["l"] = new JArray(new JObject { ["t"] = 0, ["p"] = new JObject { ["x"] = b.x, ["y"] = b.y } }),
                    })),
                },
            };
            File.WriteAllText(Path.Combine(data, "PlayerSave.json"), save.ToString());
            return data;
        }

        public void Dispose()
        {
            Run.Dispose();
            _web.Dispose();
        }
    }
}
