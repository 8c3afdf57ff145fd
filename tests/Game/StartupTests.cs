/*
 * Exercises the startup window before any game is played: profiles, clearing a save, a rewarded ad
 * and the map editor. GameRun is built without Play, so commands reach the startup screen, and
 * assertions read the printed output and the FSM state.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>G2: the startup screen's profiles, save clearing, editors and ad tests.</summary>
    public class StartupTests
    {
        [Fact]
        public void Profiles_are_added_renamed_switched_and_removed_down_to_the_last()
        {
            using var game = new GameRun();

            // Each profile change prints the current name and then every profile name, so the new
            // Second follows Database.
            game.Run.Do("call StartupWindow.OnAddProfileClick", "call StartupWindow.OnChangeProfileNameClick Second");
            Assert.Contains("Profile Second of Database, Second", game.Output);

            // Index 0 selects Database, and removing it leaves Second as both the only profile and
            // the current one.
            game.Run.Do("call StartupWindow.OnChangeProfileClick 0", "call StartupWindow.OnRemoveProfileClick");
            Assert.Contains("Profile Second of Second", game.Output);
            Assert.Equal("Second", FSM.instance.database.name);

            game.Run.Do("call StartupWindow.OnRemoveProfileClick");
            Assert.Contains("The last profile stays", game.Output);

            game.Run.Do("call StartupWindow.OnAddProfileClick", "call StartupWindow.OnAddProfileClick");
            // New names come from Database_ and a counter that starts at 0, even with no Database
            // profile left.
            Assert.Contains("Profile Database_1 of Second, Database_0, Database_1", game.Output);
        }

        [Fact]
        public void Clearing_the_save_starts_the_next_play_as_a_new_game()
        {
            var data = HostRun.NewDataPath();
            Directory.CreateDirectory(data);
            // The save is written before the game starts, so the clear is what makes money read
            // 0.00.
            File.WriteAllText(Path.Combine(data, "PlayerSave.json"), "{\"economic\":{\"lastTick\":1,\"money\":{\"m\":5.0,\"o\":2}}}");
            using var game = new GameRun(data);

            game.Run.Do("call StartupWindow.OnClearSaveClick");
            game.Play();

            Assert.Contains("money 0.00", game.Output);
        }

        [Fact]
        public void The_editors_open_from_the_startup_screen_and_ads_can_be_tried()
        {
            using var game = new GameRun();

            // The waits let the rewarded video finish and the editor state load.
            game.Run.Do("call StartupWindow.OnShowRewardedVideo", "wait 0.5", "call StartupWindow.OnMapEditorClick", "wait 0.5");

            Assert.Contains("Ad rewardedVideo rewarded the player", game.Output);
            Assert.IsType<MapEditorState>(FSM.instance.CurrentState);
        }
    }
}
