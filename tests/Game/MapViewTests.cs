/*
 * Drives a running game through text commands and checks where the map's views stand, how the
 * camera moves and which cells the pointer reports. Show and Position read only the text that one
 * `show` command appends to the game's output. ScreenAt turns a map cell into the screen pixels
 * that a `tap` or `hover` command needs. It reads the camera's position and size when it is
 * called, so every tap or hover must be computed after any pan or pinch that comes before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>G31: the map's views follow the world; the camera pans, zooms and reports the cells under the pointer.</summary>
    public class MapViewTests
    {
        /// <summary>
        /// A drag command sent three times in a row by two of the tests; the bounds test checks
        /// that three of them leave the camera centre at (0.50, 0.92).
        /// </summary>
        private const string PanToTheFirstStation = "drag 40 300 1040 1900 right 0.5";

        /// <summary>What `show` prints for the type.</summary>
        private static string Show(GameRun game, string type)
        {
            // Marks where the output ends, so only the text that this one command appends is
            // returned.
            int start = game.Output.Length;
            game.Run.Do("show " + type);
            return game.Output.Substring(start);
        }

        /// <summary>Where the first view that `show` lists stands, in the world.</summary>
        private static Vector2 Position(GameRun game, string type)
        {
            // Takes x and y from the first "at (x, y," in the listing, as in "at (0.29, 0.17,
            // 0.00)"; the comma after y keeps z out of the second group.
            var at = Regex.Match(Show(game, type), @"at \(([-\d.]+), ([-\d.]+),");
            // Parsed with the invariant culture so the dot in the printed numbers reads as a
            // decimal point in any locale.
            return new Vector2(float.Parse(at.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(at.Groups[2].Value, CultureInfo.InvariantCulture));
        }

        /// <summary>The screen point, in pixels, where the camera shows the cell.</summary>
        private static string ScreenAt(int x, int y)
        {
            var camera = Camera.main;
            // The cell's offset from the camera centre, in world units.
            var offset = Settings.PointToPos(new Point(x, y)) - camera.transform.position;
            // An orthographic camera fits 2 × orthographicSize world units into the screen height,
            // so pixels per unit is height / (2 × size); a 1920-pixel-high screen at size 1 gives
            // 960.
            float pixels = Screen.height / (2f * camera.orthographicSize);
            // The screen centre plus the scaled offset gives the cell's pixel, with the y axis
            // running up; Invariant keeps a dot as the decimal point for the command parser.
            return FormattableString.Invariant($"{Screen.width / 2f + offset.x * pixels} {Screen.height / 2f + offset.y * pixels}");
        }

        [Fact]
        public void The_map_draws_the_stations_and_buildings_where_they_stand_and_a_tap_sends_an_engineer_s_astronaut_out()
        {
            // A save with no money, a ship at cell (3, 0) and an engineers building at (5, 4).
            using var game = new GameRun(GameRun.SavedGame(0, 0, ("Ship", 3, 0), ("Engineers", 5, 4))).Play();

            // Each view stands at the world position of its cell, and the engineers proxy starts
            // with no engineers sent out.
            Assert.Contains("at (1.75, 0.00, 0.00) Id=12", Show(game, "MapStationView"));
            Assert.Contains("layers=layers{ground(Clone), plate(Clone)}", Show(game, "GroundView"));
            Assert.Contains("at (0.44, 0.00, 0.00) _view=ShipBuildingView", Show(game, "BuildingViewProxy"));
            Assert.Contains("at (0.73, 0.67, 0.00) _sentEngineers=[0] _view=EngineerBuildingView", Show(game, "EngineersBuildingViewProxy"));

            // The pan comes first because ScreenAt, used by the tap below, reads the camera's
            // position after it.
            game.Run.Do(PanToTheFirstStation, PanToTheFirstStation, PanToTheFirstStation);
            game.Run.Do("tap " + ScreenAt(6, 4), "wait 1");
            var astronaut = Position(game, "AstronautEngineerView");
            // One second after the tap the astronaut has left the engineers building, which stands
            // at x 0.73, and is still in flight.
            Assert.InRange(astronaut.x, 0.74f, 0.87f);

            game.Run.Do("wait 2");
            // Two seconds later the flight is over and no astronaut view is active.
            Assert.Contains("No active AstronautEngineerView", Show(game, "AstronautEngineerView"));
        }

        [Fact]
        public void Drags_and_pinches_move_the_camera_only_within_its_bounds()
        {
            using var game = new GameRun().Play();
            var camera = Camera.main;

            // The view (1.15 by 2 units at size 1) stays on the map of 40 by 20 cells: its middle is at least half a view from the edge.
            game.Run.Do(PanToTheFirstStation, PanToTheFirstStation, PanToTheFirstStation);
            // Rounded to two places because the clamped position is a float.
            Assert.Equal((0.50f, 0.92f), (MathF.Round(camera.transform.position.x, 2), MathF.Round(camera.transform.position.y, 2)));

            // Fingers moving from 100 to 1000 pixels apart set the size to 1.5, so the view is
            // half as large again.
            game.Run.Do("pinch 540 960 100 1000");
            Assert.Equal(1.5f, camera.orthographicSize);
            // The clamp keeps the centre half a view from the edge: x 0.50 + 0.575 × 0.5 ≈ 0.79
            // and y 0.92 + 1 × 0.5 = 1.42.
            Assert.Equal((0.79f, 1.42f), (MathF.Round(camera.transform.position.x, 2), MathF.Round(camera.transform.position.y, 2)));

            // Two pinches the other way bring the size down to 0.5.
            game.Run.Do("pinch 540 960 1000 100", "pinch 540 960 1000 100");
            Assert.Equal(0.5f, camera.orthographicSize);
        }

        [Fact]
        public void A_pinch_reports_the_point_midway_between_the_fingers()
        {
            using var game = new GameRun().Play();
            var centers = new List<Vector2>();
            // Records every centre the trigger reports; only the last one is checked, because the
            // earlier events come while only one finger has moved.
            UnityEngine.Object.FindObjectOfType<CameraPitchTrigger>().OnPitch.AddListener(e => centers.Add(e.center));

            game.Run.Do("pinch 540 960 100 1000");

            // Each finger moves in turn; once both have, the centre is the pinch's.
            Assert.Equal(new Vector2(540, 960), centers[centers.Count - 1]);
        }

        [Fact]
        public void A_building_whose_kind_looks_different_at_an_upgrade_level_shows_only_that_look_once_upgraded()
        {
            using var game = new GameRun(GameRun.SavedGame(1000, 0, ("SolarPanel", 0, 0))).Play();
            // Gives the solar panel's kind a single level look before any upgrade, so the upgraded
            // proxy has a look to swap to.
            FSM.instance.database.buildings.FindById("SolarPanel").levelPrefabs = new[] { new UnityEngine.AddressableAssets.AssetReference("BuildingView") };
            var proxy = UnityEngine.Object.FindObjectOfType<BuildingViewProxy>();

            game.Run.Do("call SharedUI.OnOpenUpgradeClick");
            // Buys the first upgrade item three times.
            for (int i = 0; i < 3; i++) game.Run.Do("call BusUpgradeItem[0].OnBuildClick");
            game.Run.Do("call BusWindow.OnCloseClick", "wait 0.2");

            // The proxy now holds the level look.
            Assert.Equal(typeof(BuildingView), proxy.view.GetType());
            // Only one child named "...View(Clone)" exists, so the old look was removed and not
            // kept beside the new one.
            Assert.Single(proxy.GetComponentsInChildren<Transform>(), t => t.name.EndsWith("View(Clone)"));
        }

        [Fact]
        public void A_cell_is_drawn_at_its_world_position_and_the_pointer_over_it_reports_that_cell()
        {
            using var game = new GameRun(GameRun.SavedGame(0, 0, ("SolarPanel", 2, 1))).Play();
            var over = new List<Point>();
            var taps = new List<Point>();
            // Subscribing List.Add records each reported cell, in the order it is reported.
            StrategicCameraControl.instance.OnCellOver += over.Add;
            StrategicCameraControl.instance.OnMapClick += taps.Add;

            // The panel at cell (2, 1) stands at (0.29, 0.17).
            Assert.Equal(new Vector2(0.29f, 0.17f), Position(game, "BuildingViewProxy"));
            // Each hover is followed by a short wait so the frame reports the cell before the
            // pointer moves on.
            game.Run.Do("hover " + ScreenAt(20, 10), "wait 0.1", "hover " + ScreenAt(21, 10), "wait 0.1", "tap " + ScreenAt(21, 11));

            // Each cell is reported once as the pointer passes over it, and only the tapped cell
            // is reported as a click.
            Assert.Equal(new[] { new Point(20, 10), new Point(21, 10), new Point(21, 11) }, over);
            Assert.Equal(new[] { new Point(21, 11) }, taps);
        }

        [Fact]
        public void A_ship_s_view_shows_it_off_without_fuel_and_working_once_refilled()
        {
            using var game = new GameRun(GameRun.SavedGame(1000, 0, ("Ship", 0, 0))).Play();
            // The fuel bar's foreground is scaled in x by the fuel left.
            var fuel = UnityEngine.Object.FindObjectOfType<ShipBuildingView>().fuelBar.foreground.transform;

            Assert.Contains("_state=Lightning", Show(game, "BuildingViewProxy"));
            // The ship starts with an empty bar and the Lightning state.
            Assert.Equal(0f, fuel.localScale.x);

            // A tap on the ship's cell, with 1000 money in hand, refills it: the state turns to
            // Sparks and the bar fills.
            game.Run.Do("call StrategicCameraControl.TapCell 0 0", "wait 1");
            Assert.Contains("_state=Sparks", Show(game, "BuildingViewProxy"));
            Assert.InRange(fuel.localScale.x, 0.99f, 1f);
        }
    }
}
