/*
 * Plays the map through the host's UI commands and checks the economy through the economic
 * context: building and erasing, production rates, the energy cap, a ship's lifetime, and saved
 * progress with pay for time away. Saves made by GameRun.SavedGame give starting money where a
 * building costs some. Amounts are compared as doubles through GameRun.D, with ranges that allow
 * for the ticks run around each wait.
 */
using System;
using System.IO;
using System.Linq;
using Entitas;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>G3, G4, G5, G18: building and erasing on the map, the idle economy, and the saved progress.</summary>
    public class EconomyTests
    {
        /// <summary>
        /// Rows of the build list, as passed to BusBuildingItem[...] by GameRun.Build.
        /// </summary>
        private const string Office = "3", Lab = "2", Ship = "5", SolarPanel = "6";

        [Fact]
        public void A_building_chosen_in_the_build_list_is_placed_paid_for_and_produces()
        {
            using var game = new GameRun().Play();
            FSM.instance.GetState<MapLogic>().CheatCompleteTutorials(); // the tutorial's sell step would fill the store

            game.Build(SolarPanel, (0, 0), (1, 1));
            // Two panels over 10 s give 20 energy, so each produces 1 per second; the half unit of
            // slack covers the ticks run after building.
            game.Run.Do("wait 10");

            Assert.Contains("Built 2 SolarPanel for 0.00", game.Output);
            Assert.Equal(new[] { "SolarPanel(0, 0)", "SolarPanel(1, 1)" }, game.Buildings());
            Assert.InRange(GameRun.D(game.Contexts.economic.energy.value), 20.0, 20.5);
        }

        [Fact]
        public void Placement_refuses_occupied_and_unaffordable_cells_and_builds_nothing()
        {
            using var game = new GameRun().Play();
            game.Build(SolarPanel, (0, 0));

            // Tries to place a panel on the taken cell; show prints the window's fields, whose
            // help text must be the refusal, and cancel closes the window so the next attempt
            // starts fresh.
            game.Run.Do("call SharedUI.OnOpenBuildingClick", $"call BusBuildingItem[{SolarPanel}].OnBuildClick",
                "call StrategicCameraControl.TapCell 0 0", "show MapDrawBuildingsWindow", "call MapDrawBuildingsWindow.OnApproveBuildClick",
                "call MapDrawBuildingsWindow.OnCancelBuildClick");
            Assert.Contains("helpText=\"Can't be placed here!\"", game.Output);

            // A new game has 0 money, so the office's price refuses the approval and money stays
            // at 0.
            game.Run.Do("call SharedUI.OnOpenBuildingClick", $"call BusBuildingItem[{Office}].OnBuildClick",
                "call StrategicCameraControl.TapCell 2 2", "show MapDrawBuildingsWindow", "call MapDrawBuildingsWindow.OnApproveBuildClick");
            Assert.Contains("helpText=\"Not enough money.\"", game.Output);

            Assert.Equal(new[] { "SolarPanel(0, 0)" }, game.Buildings());
            Assert.Equal(0.0, GameRun.D(game.Contexts.economic.money.value));
        }

        [Fact]
        public void Erase_mode_removes_the_marked_buildings_and_their_production()
        {
            using var game = new GameRun().Play();
            game.Build(SolarPanel, (0, 0), (1, 1));

            // Marks (1, 1) in erase mode and approves; after a second the remaining production is
            // that of one panel.
            game.Run.Do("call SharedUI.OnOpenEraseClick", "call StrategicCameraControl.TapCell 1 1", "call MapEraseBuildingsWindow.OnApproveBuildClick", "wait 1");

            Assert.Contains("Erased SolarPanel at (1, 1)", game.Output);
            Assert.Equal(new[] { "SolarPanel(0, 0)" }, game.Buildings());
            Assert.Equal(1.0, GameRun.D(game.Contexts.economic.energyStats.production));
        }

        [Fact]
        public void Offices_make_money_and_labs_science_each_second_by_their_data()
        {
            using var game = new GameRun(GameRun.SavedGame(1000, 0)).Play();

            game.Build(Office, (2, 2), (1, 0));
            game.Build(Lab, (0, 1));
            double money = GameRun.D(game.Contexts.economic.money.value), science = GameRun.D(game.Contexts.economic.science.value);
            // Over 10 s the two offices add about 40 money, 2 per second each, and the lab about 5
            // science, 0.5 per second.
            game.Run.Do("wait 10");

            Assert.Contains("Built 2 Office for 100.00", game.Output);
            Assert.InRange(GameRun.D(game.Contexts.economic.money.value) - money, 39.5, 40.5);
            Assert.InRange(GameRun.D(game.Contexts.economic.science.value) - science, 4.9, 5.1);
        }

        [Fact]
        public void Energy_stops_at_the_store_and_overflows()
        {
            using var game = new GameRun().Play();
            game.Build(SolarPanel, (0, 0));

            // One panel running for 1001 s would make 1001 energy; the store stops it at 1000 and
            // sets the overflow flag.
            game.Run.Do("wait 1001");

            Assert.Equal(1000.0, GameRun.D(game.Contexts.economic.energy.value));
            Assert.True(game.Contexts.economic.energy.overflow);
        }

        [Fact]
        public void A_ships_lifetime_runs_out_and_it_stops_working()
        {
            using var game = new GameRun(GameRun.SavedGame(1000, 0)).Play();
            game.Build(Ship, (0, 0));
            var ship = game.Contexts.game.GetEntities(GameMatcher.Building).Single();

            // The ship must still work after 299 s and must have stopped by 301 s, so its lifetime
            // ends in between.
            game.Run.Do("wait 299");
            Assert.True(ship.active.value);
            game.Run.Do("wait 2");
            Assert.False(ship.active.value);
        }

        [Fact]
        public void Progress_is_saved_on_quit_and_the_time_away_pays_up_to_two_minutes_of_income()
        {
            var data = GameRun.SavedGame(1000, 0);
            using (var game = new GameRun(data).Play())
            {
                game.Build(Office, (2, 2), (1, 0));
                game.Run.Do("quit");
            }
            var file = Path.Combine(data, "PlayerSave.json");
            var save = JObject.Parse(File.ReadAllText(file));
            // Money is saved as mantissa m and exponent o and read back as m·10^o, the same way as
            // GameRun.D.
            double money = (double)save["economic"]["money"]["m"] * Math.Pow(10, (int)save["economic"]["money"]["o"]);
            // Backdates the last tick by 300 s, so the next start sees five minutes away.
            save["economic"]["lastTick"] = DateTime.UtcNow.AddSeconds(-300).Ticks;
            File.WriteAllText(file, save.ToString());

            using var next = new GameRun(data).Play();

            Assert.Equal(new[] { "Office(1, 0)", "Office(2, 2)" }, next.Buildings());
            Assert.Contains("Skipped 300 s: money +480.00", next.Output);
            // Two offices earn 4 per second, so the 120 s cap pays 4 × 120 = 480; the upper bound
            // adds 7 s of live income for the ticks run while the next game loads.
            Assert.InRange(GameRun.D(next.Contexts.economic.money.value) - money, 480, 480 + 4 * 7);
        }

        [Fact]
        public void A_pause_of_a_minute_or_more_is_skipped_once_when_the_game_is_told_twice_that_it_resumed()
        {
            using var game = new GameRun(GameRun.SavedGame(0, 0, ("Office", 2, 2))).Play();
            game.Run.Do("pause");
            // The pause time is private, so reflection backdates it by 300 s to stand for a long
            // pause without waiting.
            var pausedTime = typeof(MapState).GetField("_pausedTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var map = FSM.instance.GetState<MapState>();
            pausedTime.SetValue(map, ((DateTime)pausedTime.GetValue(map)).AddSeconds(-300));
            // Only output after this point is searched, so skip messages printed earlier do not
            // match.
            int start = game.Output.Length;

            game.Run.Do("resume", "wait 0.2", "resume", "wait 0.2");

            // Two resume calls after one pause must give exactly one skip.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(game.Output.Substring(start), "Skipped 300 s"));
        }

        [Fact]
        public void A_damaged_save_is_reported_and_a_new_game_starts()
        {
            var data = HostRun.NewDataPath();
            Directory.CreateDirectory(data);
            // Text that is not valid JSON, so loading the save fails.
            File.WriteAllText(Path.Combine(data, "PlayerSave.json"), "{broken");

            using var game = new GameRun(data).Play();

            Assert.Contains("[Error] The save is damaged and a new game starts", game.Output);
            Assert.Contains("Map 1 'Level 1' created: 2 stations, money 0.00", game.Output);
        }
    }
}
