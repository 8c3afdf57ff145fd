/*
 * Drives the whole game through GameRun and checks what it prints, the Entitas contexts and the
 * FSM state it leaves behind. The four cases are a normal start that reaches the map and advances
 * ticks, a failed connection check, a faulted main-thread action and a missing level database.
 * Each test builds its own GameRun and disposes it through using, so the host and the local web
 * answers end with the test.
 */
using System.IO;
using Entitas;
using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>G1: the game starts, loads and reaches the map, whose world comes from the level and ticks.</summary>
    public class BootTests
    {
        [Fact]
        public void Play_reaches_the_map_with_the_world_of_the_level_and_ticks_it()
        {
            using var game = new GameRun().Play();

            Assert.Contains("Enter LoadingState", game.Output);
            Assert.Contains("Enter MapLoadingState", game.Output);
            Assert.Contains("Map 1 'Level 1' created: 2 stations, money 0.00, energy 0.00, science 0.00", game.Output);
            Assert.IsType<MapState>(FSM.instance.CurrentState);
            var stations = game.Contexts.game.GetEntities(GameMatcher.Station).Select(e => e.station).OrderBy(s => s.id).ToList();
            Assert.Equal(new[] { (0, true), (12, false) }, stations.Select(s => (s.id, s.isPaid)));
            // The two products add up to 84 cell entities expected in the game context once the
            // level is built.
            Assert.Equal(8 * 6 + 6 * 6, game.Contexts.game.GetEntities(GameMatcher.Cell).Length);
            Assert.Equal(2, game.Contexts.game.GetEntities(GameMatcher.Obstacle).Count(o => o.position.stationId == 0));

            // Waiting 2 s must advance currentTick by 120, so the simulation is expected to run 60
            // ticks per waited second.
            int tick = game.Contexts.game.currentTick.value;
            game.Run.Do("wait 2");
            Assert.Equal(tick + 2 * 60, game.Contexts.game.currentTick.value);
        }

        [Fact]
        public void Without_the_internet_the_map_does_not_load_and_says_why()
        {
            using var game = new GameRun();
            // Points google.com at a free local port where nothing listens, set before Play, so
            // the map load's connection check fails and the error window shows the caption.
            System.Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "google.com=http://127.0.0.1:" + HostRun.FreePort());

            game.Play();

            Assert.Contains("Enter MapLoadingState", game.Output);
            Assert.DoesNotContain("Enter MapState", game.Output);
            Assert.Equal("No connection", UnityEngine.Object.FindObjectOfType<ErrorMessageWindow>(true).captionText.text);
        }

        [Fact]
        public void An_action_for_the_main_thread_that_throws_fails_the_task_that_waits_for_it()
        {
            using var game = new GameRun();
            var dispatcher = new UnityEngine.GameObject("Dispatcher").AddComponent<UnityMainThreadDispatcher>();

            // The action is only queued here; the wait gives the main thread time to run it, and
            // its exception must reach the task as the inner exception of the fault.
            var task = dispatcher.EnqueueAsync(() => throw new System.InvalidOperationException("no"));
            game.Run.Do("wait 0.1");

            Assert.IsType<System.InvalidOperationException>(task.Exception?.InnerException);
        }

        [Fact]
        public void A_database_without_levels_is_reported_and_no_world_is_made()
        {
            var levels = Path.Combine(System.AppContext.BaseDirectory, "Resources", "LevelsDB.json");
            // The database file is moved aside and restored in finally, so later tests find it
            // even when an assertion fails.
            File.Move(levels, levels + ".away");
            try
            {
                using var game = new GameRun().Play();

                Assert.Contains("No level to play: the database has no levels", game.Output);
                Assert.False(game.Contexts.game.hasMap);
            }
            finally
            {
                File.Move(levels + ".away", levels);
            }
        }
    }
}
