/*
 * Drives the station editor, the map editor and the level list through host commands. It checks
 * their windows, the database held by FSM.instance, and what a second GameRun on the same data
 * folder reads back. Picture renders a template as text row by row, with an obstacle winning over
 * ground on the same cell, so whole grids compare as one string. Tests that save something write
 * to a fresh data folder, close the first run and start another on it. The last two tests call
 * TemplateData and LevelsDB directly, without starting the game.
 */
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests.Game
{
    /// <summary>G28, G29, G30: the station editor, the map editor and the level lists.</summary>
    public class EditorTests
    {
        /// <summary>The template row by row (y), '#' ground, 'F' forest, 'M' mountain, '.' neither.</summary>
        private static string Picture(TemplateData t) => string.Join("|", Enumerable.Range(0, t.height).Select(y => new string(
            Enumerable.Range(0, t.width).Select(x => ".MF"[(int)t.GetObstacleAt(new Point(x, y))] is var o && o != '.' ? o : t.GetGroundAt(new Point(x, y)) ? '#' : '.').ToArray())));

        /// <summary>
        /// Each tap is its own Do call, so the cells are tapped strictly in the order given.
        /// </summary>
        private static void Taps(GameRun game, params (int x, int y)[] cells)
        {
            foreach (var (x, y) in cells) game.Run.Do($"call StrategicCameraControl.TapCell {x} {y}");
        }

        [Fact]
        public void The_station_editor_paints_resizes_renames_and_saves_a_template_the_next_start_reads()
        {
            var data = HostRun.NewDataPath();
            using (var game = new GameRun(data))
            {
                // Tool 0 paints ground on four cells; tools 2 and 3 then put a forest at (1, 0)
                // and a mountain at (2, 1), which the saved picture shows.
                game.Run.Do("call StartupWindow.OnStationEditorClick", "wait 0.5", "call MapDrawerToolUIControl[0].OnClick");
                Taps(game, (0, 0), (1, 0), (2, 1), (4, 4));
                game.Run.Do("call MapDrawerToolUIControl[2].OnClick", "call StrategicCameraControl.TapCell 1 0",
                    "call MapDrawerToolUIControl[3].OnClick", "call StrategicCameraControl.TapCell 2 1");
                var view = Object.FindObjectOfType<StationEditorWindow>().content.GetComponentsInChildren<Transform>();
                Assert.Equal(4, view.Count(t => t.name.StartsWith("Ground ")));
                Assert.Equal(2, view.Count(t => t.GetComponent<ObstacleView>() != null));

                // A width that is not a number and a height of 0 are refused, so both inputs still
                // read 10; then 3 by 2 crops the grid, dropping the ground at (4, 4), before the
                // template is saved as Tiny.
                game.Run.Do("call StationEditorWindow.OnWidthChanged wide", "call StationEditorWindow.OnHeightChanged 0", "show StationEditorWindow",
                    "call StationEditorWindow.OnWidthChanged 3", "call StationEditorWindow.OnHeightChanged 2", "call StationEditorWindow.OnNameChanged Tiny",
                    "call StationEditorWindow.OnSaveClick", "call StationEditorWindow.OnBackClick", "wait 0.5");
                Assert.Contains("widthInput=\"10\" heightInput=\"10\"", game.Output);
                Assert.IsType<StartupState>(FSM.instance.CurrentState);
            }

            using var next = new GameRun(data);
            next.Run.Do("call StartupWindow.OnMapEditorClick", "wait 0.5", "show TemplateUIControl");
            Assert.Contains("widthText=\"3x2\" typeText=\"Tiny\"", next.Output);
            // Row 0 reads ground, forest, empty and row 1 reads empty, empty, mountain: the
            // obstacle at (2, 1) hides the ground painted under it.
            Assert.Equal("#F.|..M", Picture(FSM.instance.database.templates.Templates.Single(t => t.name == "Tiny")));
        }

        [Fact]
        public void The_map_editor_places_a_template_twice_refuses_taken_places_prices_a_station_and_plays_the_saved_level()
        {
            var data = HostRun.NewDataPath();
            using (var game = new GameRun(data))
            {
                game.Run.Do("call StartupWindow.OnMapEditorClick", "wait 0.5", "call TemplateUIControl[1].OnPointerClick");
                Taps(game, (0, 0), (0, 0), (10, 0));
                // Id 0 is refused as taken before 20 is accepted, and M 5 with O 2 prices the
                // station at 5 × 10² = 500.
                game.Run.Do("call TemplateUIControl[1].OnPointerClick", "call StrategicCameraControl.TapCell 11 1",
                    "call MapEditorWindow.OnStationIdUpdated 0", "call MapEditorWindow.OnStationIdUpdated 20", "call MapEditorWindow.OnStationMUpdated 5",
                    "call MapEditorWindow.OnStationOUpdated 2", "call MapEditorWindow.OnNameChanged Mine", "call MapEditorWindow.OnPlayClick", "wait 6",
                    "call GDPRWindow.OnAcceptButtonClick", "call StrategicCameraControl.TapCell 21 1");

                // The second placement at (0, 0) must be refused, since the first already stands
                // there.
                Assert.Contains("A station already stands at (0, 0)", game.Output);
                Assert.Contains("Station id 0 is taken", game.Output);
                Assert.Contains("Map 2 'Mine' created: 2 stations", game.Output);
                // Only start station 0 is paid; station 20 must be bought, so tapping it enters
                // BuyStationState.
                Assert.Equal(new[] { "0 True", "20 False" }, game.Contexts.game.GetEntities(GameMatcher.Station)
                    .Select(s => $"{s.station.id} {s.station.isPaid}").OrderBy(s => s).ToArray());
                // Only one camera control may exist: the editor's must not linger once the level
                // plays.
                Assert.Single(Object.FindObjectsOfType<StrategicCameraControl>());
                Assert.IsType<BuyStationState>(FSM.instance.CurrentState);
                game.Run.Do("quit");
            }

            using var next = new GameRun(data).Play();
            Assert.Contains("Map 2 'Mine' created: 2 stations", next.Output);
            // Played on a new run, the saved level keeps the station's price of 500.
            Assert.Equal(500.0, GameRun.D(FSM.instance.database.stations.FindStation(20).cost));
        }

        [Fact]
        public void The_map_editor_sends_a_station_dropped_on_another_back_and_prices_a_moved_station_at_its_new_cell()
        {
            using var game = new GameRun();
            game.Run.Do("call StartupWindow.OnMapEditorClick", "wait 0.5", "call TemplateUIControl[1].OnPointerClick");
            Taps(game, (0, 0), (10, 0));
            game.Run.Do("call TemplateUIControl[1].OnPointerClick", "call StrategicCameraControl.TapCell 0 0");

            // The input module drags only the station under the pointer, here onto the other one.
            var dragged = Object.FindObjectsOfType<TemplateProxy>().Single(p => p.stationInfo.point == new Point(10, 0));
            var drag = new PointerEventData(EventSystem.current);
            // A default pointer event drives begin, drag and end on the station at (10, 0);
            // because it lands on the other station it goes back, and both stay where they were.
            dragged.OnBeginDrag(drag);
            dragged.OnDrag(drag);
            dragged.OnEndDrag(drag);
            Assert.Equal(new[] { "(0, 0)", "(10, 0)" }, Object.FindObjectsOfType<TemplateProxy>().Select(p => p.stationInfo.point.ToString()).OrderBy(p => p));

            // Tapping (30, 0) and setting M to 7 must price station 30 with mantissa 7.
            game.Run.Do("call StrategicCameraControl.TapCell 30 0", "call MapEditorWindow.OnStationMUpdated 7");
            Assert.Equal(7.0, FSM.instance.database.stations.FindStation(30).cost.m);
        }

        [Fact]
        public void The_level_list_adds_removes_only_new_levels_reorders_and_saves_the_order_a_new_game_starts_on()
        {
            var data = HostRun.NewDataPath();
            using (var game = new GameRun(data))
            {
                // The first remove click must leave the existing level, since only new levels may
                // be removed.
                game.Run.Do("call StartupWindow.OnLevelListClick", "wait 0.5", "call DroneEditorSelectLevelWindow.OnRemoveLevelClick");
                for (var i = 0; i < 20; i++) game.Run.Do("call DroneEditorSelectLevelWindow.OnAddLevelClick");
                // The selected level is moved up 21 times, more than the list allows, so the extra
                // moves must keep it at the top.
                for (var i = 0; i < 21; i++) game.Run.Do("call DroneEditorSelectLevelWindow.OnMoveUpClick");
                // The wait gives every row time to get its texture.
                game.Run.Do("wait 3");
                Assert.All(Object.FindObjectsOfType<LevelUIControl>(), row => Assert.IsType<Texture2D>(row.image.texture));
                game.Run.Do("call LevelUIControl[19].OnPointerClick", "call DroneEditorSelectLevelWindow.OnRemoveLevelClick",
                    "call LevelUIControl[1].OnPointerClick", "call DroneEditorSelectLevelWindow.OnMoveUpClick",
                    "call DroneEditorSelectLevelWindow.OnRemoveLevelClick", "call DroneEditorSelectLevelWindow.OnSaveClick", "wait 0.5");
                Assert.IsType<StartupState>(FSM.instance.CurrentState);
                // A level that is added and then left with Back must not raise an exception, and
                // since it is not saved it is missing from the next run's list.
                game.Run.Do("call StartupWindow.OnLevelListClick", "wait 0.5", "call DroneEditorSelectLevelWindow.OnAddLevelClick",
                    "call DroneEditorSelectLevelWindow.OnBackClick", "wait 0.5");
                Assert.DoesNotContain("Exception", game.Output);
            }

            using var next = new GameRun(data).Play();
            // The saved order begins with 21 and continues with 1 through 19, and a new game
            // starts on the first of them, map 21.
            Assert.Equal(new[] { 21 }.Concat(Enumerable.Range(1, 19)), FSM.instance.database.maps.Maps.Select(m => m.id));
            Assert.Contains("Map 21 'Level 21' created: 2 stations", next.Output);
        }

        [Fact]
        public void The_level_editor_states_show_their_windows_and_hide_them_when_left()
        {
            using var game = new GameRun();
            FSM.instance.PushState<LevelEditorSelectLevelState>();
            game.Run.Do("wait 1");
            var window = Object.FindObjectOfType<LevelEditorSelectLevelWindow>();
            Assert.True(window.gameObject.activeInHierarchy);
            Assert.Equal(Vector3.one, window.transform.localScale);

            FSM.instance.PushState<LevelEditorEditLevelState>();
            game.Run.Do("wait 1");
            Assert.True(Object.FindObjectOfType<LevelEditorEditLevelWindow>().gameObject.activeInHierarchy);
            FSM.instance.PopState();
            FSM.instance.PopState();
            game.Run.Do("wait 1");
            // The window may have been destroyed, which Unity reports as null, so both null and
            // inactive count as hidden.
            Assert.False(window != null && window.gameObject.activeInHierarchy);
        }

        [Fact]
        public void A_template_packs_and_unpacks_each_cell_and_a_resize_keeps_the_cells_both_sizes_share()
        {
            var template = new TemplateData { width = 5, height = 3 };
            // The grid must exist before any cell is set.
            EditorDataStore.EnsureGrid(template);
            foreach (var (x, y) in new[] { (0, 0), (4, 0), (2, 1), (1, 2), (4, 2) }) template.SetGroundAt(new Point(x, y), true);
            template.SetObstacleAt(new Point(4, 0), ObstacleType.Forest);
            template.SetObstacleAt(new Point(1, 2), ObstacleType.Mountain);

            // A JsonUtility round trip must keep each cell's ground and obstacle.
            var back = JsonUtility.FromJson<TemplateData>(JsonUtility.ToJson(template));
            Assert.Equal("#...F|..#..|.M..#", Picture(back));

            // Resizing to 2 by 4 keeps columns 0–1 of the three rows, '#.', '..' and '.M', and
            // adds an empty fourth row '..'.
            back.Resize(new Point(2, 4));
            Assert.Equal("#.|..|.M|..", Picture(back));
        }

        [Fact]
        public void Levels_move_only_within_the_list_and_a_new_level_takes_an_id_no_level_has()
        {
            var db = new LevelsDB();
            // The three levels get ids 0, 1 and 2.
            for (var i = 0; i < 3; i++) db.AddLevel(10, 10);

            // Moving the first level up and the last level down are ignored; only moving the last
            // level up swaps it, which gives 0, 2, 1.
            db.MoveLevel(db.Maps[0], -1);
            db.MoveLevel(db.Maps[2], -1);
            db.MoveLevel(db.Maps[2], 1);

            Assert.Equal(new[] { 0, 2, 1 }, db.Maps.Select(m => m.id));
            // The next id is 3, one that no level has, even though the order changed.
            Assert.Equal(3, db.AddLevel(10, 10).id);
        }
    }
}
