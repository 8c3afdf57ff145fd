/*
 * Checks the tutorial's stages: how they start, advance, cancel, save, resume and reset, and where
 * their arrows point. Saved writes a save at a chosen stage with chosen money, science, forest
 * tools and an optional upgrade or research. Stage reads the current stage from the game context.
 * Tests then press UI buttons or tap cells, wait for the tutorial to react, and assert the stage,
 * whether the arrows are shown and where, and the printed Tutor and tutorial event lines. Two
 * tests quit and start a new GameRun on the same data folder to see which stage was saved.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Game
{
    /// <summary>G19: the tutorial's stages, their triggers, steps and the saved stage.</summary>
    public class TutorialTests
    {
        /// <summary>
        /// Stages run from 0, and 9 means the tutorial is complete.
        /// </summary>
        private static int Stage(GameRun game) => game.Contexts.game.tutorial.stage;

        /// <summary>A save at the tutorial stage given, with the money, science and forest tools given, an upgrade or research bought, and the buildings given.</summary>
        private static string Saved(int stage, double money, double science, int tools, string upgrade = null, string research = null,
            params (string id, int x, int y)[] buildings)
        {
            // Starts from the shared saved-game builder and then edits its JSON, replacing the
            // tutorial, the inventory and the map's upgrade and research lists whole.
            var data = GameRun.SavedGame(money, science, 0, buildings);
            var file = Path.Combine(data, "PlayerSave.json");
            var save = JObject.Parse(File.ReadAllText(file));
            save["tutorial"] = new JObject { ["stage"] = stage };
            // The tools are written as the only inventory entry, with type 2 and the given count.
            save["inventory"] = new JObject { ["tools"] = new JArray(new JObject { ["type"] = 2, ["count"] = tools }) };
            // A null upgrade or research writes an empty list, so the save holds at most one
            // upgrade, at level 1, and one research.
            save["map"]["upgrades"] = upgrade == null ? new JArray() : new JArray(new JObject { ["id"] = upgrade, ["level"] = 1 });
            save["map"]["researches"] = research == null ? new JArray() : new JArray(new JObject { ["id"] = research });
            File.WriteAllText(file, save.ToString());
            return data;
        }

        /// <summary>
        /// The camera pans to the first station, over the cell (3, 5), and the build list's row given is chosen: the step's arrow
        /// points at the nearest cell around the camera that the step looks for.
        /// </summary>
        private static Vector3 ArrowAroundCamera(GameRun game, string row)
        {
            // The row string is put into the BusBuildingItem index, and the wait lets the step
            // place its arrow before the caller reads it.
            game.Run.Do("drag 40 300 1040 1900 right 0.5", "drag 40 300 1040 1900 right 0.5", "drag 40 300 1040 1900 right 0.5",
                "call SharedUI.OnOpenBuildingClick", $"call BusBuildingItem[{row}].OnBuildClick", "wait 1");
            // The arrow's world position is compared with Settings.PointToPos of the expected
            // cell.
            return Object.FindObjectOfType<MapDrawBuildingsUI>().tutorialArrow.transform.position;
        }

        /// <summary>
        /// Each case has its own data folder from Saved, so the two games share no state.
        /// </summary>
        [Fact]
        public void The_build_step_points_at_the_nearest_free_cell_and_the_obstacle_step_at_the_nearest_obstacle_around_the_camera()
        {
            // Of the cells around (3, 5), only (4, 5) is free.
            using (var game = new GameRun(Saved(3, 1000, 0, 0, null, null, ("SolarPanel", 3, 5), ("SolarPanel", 2, 5),
                ("SolarPanel", 2, 4), ("SolarPanel", 3, 4), ("SolarPanel", 4, 4))).Play())
                Assert.Equal(Settings.PointToPos(new Point(4, 5)), ArrowAroundCamera(game, "2"));

            // The obstacle at (6, 4) is three cells away.
            using (var game = new GameRun(Saved(4, 0, 0, 2)).Play())
                Assert.Equal(Settings.PointToPos(new Point(6, 4)), ArrowAroundCamera(game, "6"));
        }

        [Fact]
        public void A_new_game_leads_the_player_through_the_stages_by_their_steps_and_the_next_start_resumes_the_stage_reached()
        {
            // A fresh folder with no save, kept so that the second run reads what the first one
            // saved.
            var data = HostRun.NewDataPath();
            using (var game = new GameRun(data).Play())
            {
                var shared = Object.FindObjectOfType<SharedUI>();
                // A new game starts at stage 0 with the arrow over the build button.
                Assert.Equal((0, true), (Stage(game), shared.tutorialArrow.gameObject.activeSelf));
                Assert.Equal(shared.buildButton.transform.position, shared.tutorialArrow.position);
                game.Run.Do("call SharedUI.OnOpenBuildingClick");
                Assert.True(Object.FindObjectOfType<BusBuildingUI>().tutorialArrow.gameObject.activeSelf);

                // Opening and closing the build and upgrade windows does not finish the step; only
                // building does.
                game.Run.Do("call BusWindow.OnCloseClick", "call SharedUI.OnOpenUpgradeClick", "call BusWindow.OnCloseClick", "wait 1");
                Assert.DoesNotContain("Tutor: Sell the energy", game.Output);

                // Building row 6 at (0, 0) finishes the build step. After the wait the arrow moves
                // to the top bar, and energy is 1000 when rounded to whole units.
                game.Build("6", (0, 0));
                game.Run.Do("wait 1");
                Assert.Contains("Tutor: Sell the energy", game.Output);
                Assert.False(shared.tutorialArrow.gameObject.activeSelf);
                Assert.True(Object.FindObjectOfType<SharedTopUI>().tutorialArrow.gameObject.activeSelf);
                Assert.Equal(1000.0, GameRun.D(game.Contexts.economic.energy.value), 0);

                // Selling energy opens the subsidy window while the stage is 1, and cancelling it
                // moves the stage to 2; both the start and step events are printed.
                game.Run.Do("call SharedUI.OnSellEnergyClick", "wait 1");
                Assert.Equal(1, Stage(game));
                Assert.IsType<SubsidyState>(FSM.instance.CurrentState);
                game.Run.Do("call SubsidyWindow.OnCancelClick", "wait 1");
                Assert.Equal(2, Stage(game));
                Assert.Contains("TutorialStart:build and sell", game.Output);
                Assert.Contains("TutorialStep:1|subsidy", game.Output);
                // The run quits here, so the second GameRun reads the stage this one saved.
                game.Run.Do("quit");
            }

            using var next = new GameRun(data).Play();
            Assert.Equal(2, Stage(next));
            Assert.Contains("Tutor: Upgrade the production", next.Output);
            // Buying the first upgrade row finishes stage 2 and starts stage 3.
            next.Run.Do("call SharedUI.OnOpenUpgradeClick", "call BusUpgradeItem[0].OnBuildClick", "wait 1");
            Assert.Equal(3, Stage(next));
        }

        /// <summary>
        /// From stage 2 with the Production upgrade, 200 money or 50 science is enough on its own;
        /// 199 and 49 together meet neither condition, so the stage stays at 2.
        /// </summary>
        [Theory]
        [InlineData(200, 0, 3)]
        [InlineData(0, 50, 3)]
        [InlineData(199, 49, 2)]
        public void The_next_stage_starts_when_any_one_of_its_start_conjunctions_holds(double money, double science, int stage)
        {
            using var game = new GameRun(Saved(2, money, science, 6, upgrade: "Production")).Play();
            game.Run.Do("wait 1");
            Assert.Equal(stage, Stage(game));
        }

        /// <summary>
        /// Stage 3 with the Default research also needs a forest tool: with 1 it moves to 4, with 0
        /// it stays at 3 although the research is there.
        /// </summary>
        [Theory]
        [InlineData(1, 4)]
        [InlineData(0, 3)]
        public void The_next_stage_starts_only_when_all_the_conditions_of_a_conjunction_hold(int tools, int stage)
        {
            using var game = new GameRun(Saved(3, 0, 0, tools, research: "Default")).Play();
            game.Run.Do("wait 1");
            Assert.Equal(stage, Stage(game));
        }

        [Fact]
        public void A_stage_is_cancelled_when_its_cancel_triggers_hold_and_the_next_one_starts()
        {
            using var game = new GameRun(Saved(4, 0, 0, 2)).Play();
            // The first tap only hits the obstacle, so stage 4 stays; the second tap meets the
            // cancel trigger, and 2 hit points are left.
            game.Run.Do("call StrategicCameraControl.TapCell 6 4", "wait 1");
            Assert.Equal(4, Stage(game));

            game.Run.Do("call StrategicCameraControl.TapCell 6 4", "wait 1");
            Assert.Equal(5, Stage(game));
            Assert.Contains("Obstacle at (6, 4): 2 hit points left", game.Output);
        }

        [Fact]
        public void A_resumed_refill_stage_waits_for_a_refill_and_points_at_the_ship_when_it_stops()
        {
            var data = Saved(7, 1000, 0, 0);
            var file = Path.Combine(data, "PlayerSave.json");
            var save = JObject.Parse(File.ReadAllText(file));
            // The save's buildings become a single Ship at (0, 0).
            save["map"]["buildings"] = new JArray(new JObject
            {
                ["buildingId"] = "Ship",
                ["l"] = new JArray(new JObject { ["t"] = 20 * 60, ["p"] = new JObject { ["x"] = 0, ["y"] = 0 } }),
            });
            File.WriteAllText(file, save.ToString());
            using var game = new GameRun(data).Play();
            var arrow = Object.FindObjectOfType<MapUI>().fieldTutorialArrow;

            // After one second the ship is still working and no arrow shows; 20 seconds later the
            // arrow appears over the ship's cell.
            game.Run.Do("wait 1");
            Assert.Equal((7, false), (Stage(game), arrow.activeSelf));
            game.Run.Do("wait 20");
            Assert.Equal((7, true), (Stage(game), arrow.activeSelf));
            Assert.Equal(Settings.PointToPos(new Point(0, 0)), arrow.transform.position);

            // Tapping the ship's cell ends stage 7.
            game.Run.Do("call StrategicCameraControl.TapCell 0 0", "wait 1");
            Assert.Equal(8, Stage(game));
        }

        [Fact]
        public void The_last_stage_points_at_the_station_for_sale_after_a_restart_and_finishes_the_tutorial_for_good_until_the_menu_resets_it()
        {
            // Stage 8 with 1500 money shows the field arrow as soon as the game starts.
            var data = Saved(8, 1500, 0, 6);
            using (var game = new GameRun(data).Play())
            {
                game.Run.Do("wait 1");
                Assert.True(Object.FindObjectOfType<MapUI>().fieldTutorialArrow.activeSelf);
                // Buying the station at (12, 0) with the soft buy button ends the last stage at 9
                // and prints the completion event.
                game.Run.Do("call StrategicCameraControl.TapCell 12 0", "call BuyStationWindow.OnSoftBuyClick", "wait 1");
                Assert.Equal(9, Stage(game));
                Assert.Contains("TutorialComplete:tutorial", game.Output);
                game.Run.Do("quit");
            }

            using var next = new GameRun(data).Play();
            next.Run.Do("wait 1");
            // After the restart the stage stays at 9 and no Tutor lines are printed.
            Assert.Equal(9, Stage(next));
            Assert.DoesNotContain("Tutor:", next.Output);

            // Resetting the tutorial from the menu goes back to stage 0 and its first prompt.
            next.Run.Do("call SharedUI.OnMenuClick", "call MenuWindow.OnResetTutorClick", "call MenuWindow.OnCloseClick", "wait 1");
            Assert.Equal(0, Stage(next));
            Assert.Contains("Tutor: Build a solar panel", next.Output);
        }
    }
}
