/*
 * Checks obstacle removal by engineers and by tools, ship refills and the building info popup.
 * Each test starts a game from a generated save and drives it with commands. The Engineers and
 * Refills listeners are attached to new entities so the tests can record the events the game
 * raises. Obstacle reads the obstacle component at a cell, and Saved rewrites a generated save so
 * that it holds a given number of tools. Several tests quit one run and start another on the same
 * data folder to check what the save keeps.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entitas;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>G11, G12: obstacles, engineers and refills; the building info popup.</summary>
    public class ObstacleTests
    {
        /// <summary>
        /// Records the direction of each engineer trip: true for the trip out to the obstacle,
        /// false for the trip back.
        /// </summary>
        private sealed class Engineers : IAnyEngineerSentEventListener
        {
            public readonly List<bool> Trips = new List<bool>();
            public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward) => Trips.Add(forward);
        }

        private sealed class Refills : IAnyRefillEventListener
        {
            public readonly List<string> Refilled = new List<string>();
            /// <summary>
            /// Records the id of the building kind of each refilled target.
            /// </summary>
            public void OnAnyRefillEvent(GameEntity entity, GameEntity target) => Refilled.Add(target.building.id);
        }

        /// <summary>
        /// Single throws unless exactly one entity at the cell has an obstacle, so a cell that has
        /// none fails the test here.
        /// </summary>
        private static ObstacleComponent Obstacle(GameRun game, int x, int y)
            => game.Contexts.game.GetEntitiesWithPosition(new Point(x, y)).Single(e => e.hasObstacle).obstacle;

        /// <summary>A save with the money given, the forest tools given and the buildings given.</summary>
        private static string Saved(double money, int tools, params (string id, int x, int y)[] buildings)
        {
            // Starts from an ordinary generated save and returns its folder, which the caller
            // passes on to GameRun.
            var data = GameRun.SavedGame(money, 0, buildings);
            var file = Path.Combine(data, "PlayerSave.json");
            var save = JObject.Parse(File.ReadAllText(file));
            // Replaces the whole inventory with a single tool entry holding the given count, so
            // any other inventory in the save is dropped.
            save["inventory"] = new JObject { ["tools"] = new JArray(new JObject { ["type"] = 2, ["count"] = tools }) };
            File.WriteAllText(file, save.ToString());
            return data;
        }

        [Fact]
        public void A_tapped_obstacle_takes_an_engineer_who_hits_it_down_for_good_frees_its_cell_and_comes_back()
        {
            var data = Saved(0, 0, ("Engineers", 5, 4));
            using (var game = new GameRun(data).Play())
            {
                var engineers = new Engineers();
                // The listener only receives events while it is held by an entity in the game
                // context.
                game.Contexts.game.CreateEntity().AddAnyEngineerSentEventListener(engineers);

                // After 151 seconds the only engineer is out and its hit has brought the
                // obstacle's hp to 3.
                game.Run.Do("call StrategicCameraControl.TapCell 6 4", "wait 151");
                Assert.Equal(0, game.Contexts.game.engineers.free);
                Assert.Equal(3, Obstacle(game, 6, 4).hp);

                // 450 more seconds finish the work: hp 0, the obstacle inactive, and the engineer
                // back, so 1 of 1 is free.
                game.Run.Do("wait 450");
                Assert.Equal((0, false), (Obstacle(game, 6, 4).hp, Obstacle(game, 6, 4).isActive));
                Assert.Equal((1, 1), (game.Contexts.game.engineers.free, game.Contexts.game.engineers.maxFree));
                Assert.Equal(new[] { true, false }, engineers.Trips);

                // The freed cell now takes a building.
                game.Build("6", (6, 4));
                Assert.Contains("SolarPanel(6, 4)", game.Buildings());
                // Quitting writes the save that the restarts below read.
                game.Run.Do("quit");
            }

            // Two restarts on the same data show that the removal stays saved, while the untouched
            // obstacle at (7, 5) keeps hp 4.
            for (int start = 0; start < 2; start++)
            {
                using var next = new GameRun(data).Play();
                Assert.DoesNotContain(next.Contexts.game.GetEntitiesWithPosition(new Point(6, 4)), e => e.hasObstacle);
                Assert.Equal(4, Obstacle(next, 7, 5).hp);
                next.Run.Do("quit");
            }
        }

        [Fact]
        public void An_engineer_at_work_keeps_working_after_a_restart()
        {
            var data = Saved(0, 0, ("Engineers", 5, 4));
            using (var game = new GameRun(data).Play())
            {
                // Quits while the engineer is still at work, so the save holds the unfinished
                // task.
                game.Run.Do("call StrategicCameraControl.TapCell 6 4", "wait 151", "quit");
            }

            using var next = new GameRun(data).Play();
            // The restarted game resumes from the save: hp 3, the engineer still out, and the same
            // 450 seconds then finish the work.
            Assert.Equal(3, Obstacle(next, 6, 4).hp);
            Assert.Equal(0, next.Contexts.game.engineers.free);
            next.Run.Do("wait 450");
            Assert.Equal(0, Obstacle(next, 6, 4).hp);
            Assert.Equal(1, next.Contexts.game.engineers.free);
        }

        [Fact]
        public void After_an_upgrade_the_engineer_s_astronaut_still_flies_to_the_next_obstacle()
        {
            using var game = new GameRun(Saved(1000, 0, ("Engineers", 5, 4))).Play();
            // 620 seconds cover the whole first job, 151 + 450 seconds in the test above, with
            // time to spare.
            game.Run.Do("call StrategicCameraControl.TapCell 6 4", "wait 620");
            Assert.Equal(0, Obstacle(game, 6, 4).hp);

            // An upgrade is bought and the next obstacle tapped at once.
            game.Run.Do("call SharedUI.OnOpenUpgradeClick", "call BusUpgradeItem[0].OnBuildClick", "call BusWindow.OnCloseClick",
                "call StrategicCameraControl.TapCell 7 5", "wait 1");

            // Exactly one astronaut view exists, so the upgrade neither lost the view nor made a
            // second one.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<AstronautEngineerView>());
        }

        [Fact]
        public void Without_an_engineer_a_tool_takes_one_hit_and_with_neither_nothing_is_removed()
        {
            // One tool and no engineers building.
            using var game = new GameRun(Saved(0, 1)).Play();

            // The first tap spends the tool on one hit, taking hp from 4 to 3; the second finds
            // neither an engineer nor a tool, so it only logs.
            game.Run.Do("call StrategicCameraControl.TapCell 7 5", "wait 0.1", "call StrategicCameraControl.TapCell 7 5", "wait 0.1");

            Assert.Equal(0, game.Contexts.economic.playerInventory.forestTools);
            Assert.Equal((3, true), (Obstacle(game, 7, 5).hp, Obstacle(game, 7, 5).isActive));
            Assert.Contains("Nothing to remove the obstacle at (7, 5) with", game.Output);
        }

        [Fact]
        public void A_tap_on_a_ship_whose_lifetime_ran_out_pays_the_refill_and_starts_its_lifetime_again()
        {
            // 1000 money and a ship whose lifetime has run out, so it starts inactive.
            using var game = new GameRun(GameRun.SavedGame(1000, 0, ("Ship", 0, 0))).Play();
            var refills = new Refills();
            game.Contexts.game.CreateEntity().AddAnyRefillEventListener(refills);
            var ship = game.Contexts.game.GetEntities(GameMatcher.Building).Single();
            Assert.False(ship.active.value);

            // The tap pays the refill and restarts the lifetime.
            game.Run.Do("call StrategicCameraControl.TapCell 0 0", "wait 0.1");

            Assert.True(ship.active.value);
            // The refill costs 400 of the 1000; the range allows up to 1 more from income during
            // the wait.
            Assert.InRange(GameRun.D(game.Contexts.economic.money.value), 600.0, 601.0);
            // The timer runs 300 seconds of 60 ticks ahead, less up to 12 ticks already passed.
            Assert.InRange(ship.timer.expiresAt - game.Contexts.game.currentTick.value, 300 * 60 - 12, 300 * 60);
            Assert.Equal(new[] { "Ship" }, refills.Refilled);
        }

        [Fact]
        public void A_refill_the_money_does_not_pay_for_leaves_the_ship_stopped()
        {
            // 399 is one short of the 400 refill price paid in the test above.
            using var game = new GameRun(GameRun.SavedGame(399, 0, ("Ship", 0, 0))).Play();

            game.Run.Do("call StrategicCameraControl.TapCell 0 0", "wait 0.1");

            Assert.False(game.Contexts.game.GetEntities(GameMatcher.Building).Single().active.value);
            // No money was taken for the refill that was refused.
            Assert.Equal(399.0, GameRun.D(game.Contexts.economic.money.value), 6);
        }

        [Fact]
        public void A_tapped_building_shows_its_kind_s_info_and_an_empty_cell_shows_none()
        {
            using var game = new GameRun(Saved(1000, 0, ("SolarPanel", 1, 0), ("Office", 2, 0), ("Engineers", 3, 0))).Play();
            // Builds item 5 at (0, 0); the tap on (0, 0) below opens the ship's info.
            game.Build("5", (0, 0));

            // Each tap opens the info window for the kind on that cell, and the window is closed
            // before the next tap, so each show lists one control.
            game.Run.Do("call StrategicCameraControl.TapCell 1 0", "show BuildingInfoEnergyControl", "call BuildingInfoWindow.OnCloseClick",
                "call StrategicCameraControl.TapCell 2 0", "show BuildingInfoOfficeControl", "call BuildingInfoWindow.OnCloseClick",
                "call StrategicCameraControl.TapCell 3 0", "show BuildingInfoEngineersControl", "call BuildingInfoWindow.OnCloseClick",
                "call StrategicCameraControl.TapCell 0 0", "show BuildingInfoShipControl", "call BuildingInfoWindow.OnCloseClick");

            Assert.Contains("BuildingInfoEnergyControl[0] incomeText=\"1.00\"", game.Output);
            Assert.Contains("BuildingInfoOfficeControl[0] countText=\"2.00\"", game.Output);
            Assert.Contains("BuildingInfoEngineersControl[0] countText=\"1/1\"", game.Output);
            Assert.Contains("BuildingInfoShipControl[0] incomeText=\"5.00\" lifetimeText=\"299\"", game.Output);
            // Closing the window returns to the map state.
            Assert.IsType<MapState>(FSM.instance.CurrentState);

            // A tap on an empty cell opens nothing, so the state stays the map.
            game.Run.Do("call StrategicCameraControl.TapCell 4 0");
            Assert.IsType<MapState>(FSM.instance.CurrentState);
        }
    }
}
