/*
 * Checks the game's services: analytics, texts and languages, sound, notifications, the consent
 * window, remote config, ad pacing, split tests and reports. Environment variables steer the host:
 * a host map points the config's host name at ConfigServer, and another variable sets the system
 * language. A new data path from HostRun serves as a first install and is reused by later GameRun
 * instances to test what survives a restart. Reflection reaches the private notification time
 * adjustment. Some tests create a game without Play so they can work on the start screen or
 * observe the start itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>G21–G26, G32, G33: analytics, texts and languages, sound, notifications, consent, remote config, overlays, reports.</summary>
    public class ServicesTests
    {
        private const string Russian = "4"; // the row of ru in the language list, in the order of Language

        /// <summary>The remote config server, on a local port that the host-name setting names for the config's host.</summary>
        private sealed class ConfigServer : IDisposable
        {
            /// <summary>
            /// Answer serves a single request, since BeginGetContext is started only once, in the
            /// constructor.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();

            public ConfigServer(string json)
            {
                // Binds to a port that HostRun reports as free.
                var address = $"http://127.0.0.1:{HostRun.FreePort()}/";
                _listener.Prefixes.Add(address);
                _listener.Start();
                // The body bytes travel as the async state, and Answer reads them back.
                _listener.BeginGetContext(Answer, Encoding.UTF8.GetBytes(json));
                var map = Environment.GetEnvironmentVariable("UNITY_HOST_MAP");
                // Appends to the existing host map, so entries set earlier stay in place.
                Environment.SetEnvironmentVariable("UNITY_HOST_MAP", map + ";config.example=" + address);
            }

            private void Answer(IAsyncResult result)
            {
                try
                {
                    // Ends the wait for the request started in the constructor.
                    var context = _listener.EndGetContext(result);
                    var body = (byte[])result.AsyncState;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    // Closing the response ends the reply to the game.
                    context.Response.Close();
                }
                catch (Exception) { }
            }

            /// <summary>
            /// Closing the listener stops the server.
            /// </summary>
            public void Dispose() => _listener.Close();
        }

        [Fact]
        public void What_the_player_researches_upgrades_and_buys_reaches_the_analytics_and_the_session_is_counted()
        {
            // 1500 money and 60 science cover research item 0, one upgrade and station 12 at 1000.
            using var game = new GameRun(GameRun.SavedGame(1500, 60, 0)).Play();

            game.Run.Do("call SharedUI.OnOpenResearchClick", "call BusResearchItem[0].OnResearchClick", "wait 0.1", "call BusWindow.OnCloseClick",
                "call SharedUI.OnOpenUpgradeClick", "call BusUpgradeItem[0].OnBuildClick", "wait 0.1", "call BusWindow.OnCloseClick",
                "call StrategicCameraControl.TapCell 12 0", "call BuyStationWindow.OnSoftBuyClick", "wait 0.1");

            // Each action must reach its analytics event.
            Assert.Contains("[Facebook] event research {id=Default}", game.Output);
            Assert.Contains("[Analytics] event user_upgrade_id_Production", game.Output);
            Assert.Contains("[Facebook] event station_bought 12 {id=12, paid=True}", game.Output);
            // This first run is counted as session 1 in the stored analytics prefs.
            Assert.Contains("\"session\":1", PlayerPrefs.GetString(Settings.PLAYER_PREFS_ANALYTICS));
            Assert.True(PlayerPrefs.HasKey(Settings.PLAYER_PREFS_FIRST_START_DATETIME));
        }

        [Fact]
        public void A_player_back_days_after_the_first_session_is_reported_in_no_day_one_segment()
        {
            // A data folder that holds only prefs: four sessions, the last activity two hours ago
            // and the first session ended five days ago.
            var data = HostRun.NewDataPath();
            Directory.CreateDirectory(data);
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), hour = 3600000;
            // Times are Unix milliseconds; hour is 3600000 of them.
            var state = $"{{\"session\":4,\"timeLastActivity\":{now - 2 * hour},\"timeFirstSessionEnded\":{now - 5 * 24 * hour}}}";
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"),
                Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string> { [Settings.PLAYER_PREFS_ANALYTICS] = "s:" + state }));
            Analytics.Init(new List<IAnalyticsImplementation> { new UnityAnalyticsImplementation() });

            using var game = new GameRun(data);

            // The start counts a fifth session, and five days on no day-1 segment is reported.
            Assert.Contains("\"session\":5", PlayerPrefs.GetString(Settings.PLAYER_PREFS_ANALYTICS));
            Assert.DoesNotContain("day 1", game.Output);
        }

        [Fact]
        public void The_language_chosen_on_the_start_screen_shows_the_lists_in_it_and_is_kept_after_a_restart()
        {
            var data = HostRun.NewDataPath();
            using (var game = new GameRun(data))
            {
                // The language is picked on the start screen, before Play.
                game.Run.Do($"call LanguageItem[{Russian}].OnClick");
                game.Play().Run.Do("call SharedUI.OnOpenBuildingClick", "show BusBuildingItem", "quit");
                // The build list is shown in Russian.
                Assert.Contains("buttonText=\"Далее\" nameText=\"Солнечная панель 2\" descriptionText=\"Далее: 2\"", game.Output);
            }

            // The choice is saved: after a restart the upgrade list is also in Russian.
            using var next = new GameRun(data).Play();
            next.Run.Do("call SharedUI.OnOpenUpgradeClick", "show BusUpgradeItem");
            Assert.Contains("nameText=\"Производство 1\"", next.Output);
            Assert.Contains("levelText=\"Уровень 0/5\"", next.Output);
        }

        [Fact]
        public void A_language_without_texts_shows_English_a_key_without_an_entry_shows_it_missing_and_a_new_player_gets_the_system_language()
        {
            var texts = Resources.Load<LocalizationItemsSO>(nameof(LocalizationItemsSO));
            // Italian has no text for this key, so English is returned.
            Assert.Equal("Solar panel", texts.Localize("SolarPanel", Language.it));
            // A key with no entry yields MISSING_ followed by the key in upper case.
            Assert.Equal("MISSING_NO_SUCH_TEXT", texts.Localize("no_such_text", Language.ru));

            // The host reports this as the system language, and the new data path holds no saved
            // choice.
            Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "Russian");
            try
            {
                using var game = new GameRun();
                Assert.Equal(Language.ru, Localization.CurrentLanguage);
                // DetectLanguage reads the current setting, so changing it gives German without a
                // restart.
                Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "German");
                Assert.Equal(Language.de, Localization.DetectLanguage());
            }
            finally
            {
                // Cleared in finally so later tests see no system language.
                Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", null);
            }
        }

        [Fact]
        public void Muted_music_stays_muted_after_a_restart_while_the_sounds_play()
        {
            var data = HostRun.NewDataPath();
            // Muting the music is saved on quit.
            using (var game = new GameRun(data))
                game.Run.Do("call SoundManager.MuteMusic true", "quit");

            using var next = new GameRun(data);
            next.Play().Build("6", (0, 0));

            // Every music clip played after the restart has volume 0, while the placement sound
            // plays at full volume.
            var music = AudioSource.Played.Where(p => SoundManager.Instance.music.Contains(p.clip)).ToList();
            Assert.NotEmpty(music);
            Assert.All(music, p => Assert.Equal(0f, p.volume));
            Assert.Contains(AudioSource.Played, p => p.clip == SoundManager.Instance.buildingPlaced.Clip && p.volume == 1f);
        }

        [Fact]
        public void In_the_background_or_on_quitting_the_next_research_and_the_call_back_are_scheduled_and_coming_back_cancels_them()
        {
            using var game = new GameRun(GameRun.SavedGame(0, 10, 0, ("Lab", 0, 0))).Play();

            // Pausing schedules the two notifications; they are copied before resume, which clears
            // them.
            game.Run.Do("pause");
            var scheduled = NotificationManager.Scheduled.ToList();
            game.Run.Do("resume");

            Assert.Equal(new[] { "A research is ready", "Your station keeps working: come back" }, scheduled.Select(n => n.Message));
            Assert.Equal(new[] { "icon_research", "icon_back" }, scheduled.Select(n => n.LargeIcon));
            // Coming back cancels every scheduled notification.
            Assert.Empty(NotificationManager.Scheduled);

            game.Run.Do("quit");
            // Quitting schedules both again, in the same order.
            Assert.Equal(new[] { "A research is ready", "Your station keeps working: come back" }, NotificationManager.Scheduled.Select(n => n.Message));
        }

        [Fact]
        public void A_notification_due_at_night_waits_for_nine_in_the_morning_and_one_due_by_day_keeps_its_time()
        {
            // The private static adjustTime; every call here passes false as its second argument.
            var adjust = typeof(Notifications).GetMethod("adjustTime", BindingFlags.NonPublic | BindingFlags.Static);
            DateTime At(int day, int hour, int minute) => new DateTime(2024, 5, day, hour, minute, 0);
            DateTime Adjusted(DateTime time) => (DateTime)adjust.Invoke(null, new object[] { time, false });

            // 22:00 moves to 9:00 the next morning, 8:59 moves to 9:00 the same day, and 9:00 and
            // 21:59 keep their times.
            Assert.Equal(At(2, 9, 0), Adjusted(At(1, 22, 0)));
            Assert.Equal(At(2, 9, 0), Adjusted(At(2, 8, 59)));
            Assert.Equal(At(2, 9, 0), Adjusted(At(2, 9, 0)));
            Assert.Equal(At(2, 21, 59), Adjusted(At(2, 21, 59)));
        }

        [Fact]
        public void The_consent_window_shows_until_the_player_accepts_and_the_acceptance_is_kept()
        {
            var data = HostRun.NewDataPath();
            using (var game = new GameRun(data))
            {
                // Six seconds after Play, the consent state is up instead of the map.
                game.Run.Do("call StartupWindow.OnPlayClick", "wait 6");
                Assert.IsType<GDPRState>(FSM.instance.CurrentState);
                game.Run.Do("show GDPRWindow", "call GDPRWindow.OnAcceptButtonClick", "wait 1");
                // The consent text carries a link tag to the privacy policy.
                Assert.Contains("<link=\"policy\">privacy policy</link>", game.Output);
                Assert.IsType<MapState>(FSM.instance.CurrentState);
                game.Run.Do("quit");
            }

            using var next = new GameRun(data).Play();
            // Show returns false once the acceptance is saved, so the restart goes straight to the
            // map.
            Assert.False(GDPRState.Show());
            Assert.IsType<MapState>(FSM.instance.CurrentState);
        }

        /// <summary>Seconds from now until the next interstitial may show.</summary>
        private static double NextAdIn()
            => (DateTime.Parse(PlayerPrefs.GetString("nextAdsShowTime"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) - DateTime.Now).TotalSeconds;

        [Fact]
        public void The_remote_config_sets_the_ad_pacing_and_a_version_under_its_minimum_asks_for_the_update()
        {
            using var game = new GameRun();
            // The host map is set before Play, so the config the game fetches comes from this
            // server.
            using var config = new ConfigServer("{\"adBetweenShow\": 1000, \"google\": {\"min_version\": \"1.1\"}}");

            // Closing the build list shows an interstitial; the version under min_version opens
            // the update window, and its button opens the store page.
            game.Play().Run.Do("call SharedUI.OnOpenBuildingClick", "call BusWindow.OnCloseClick", "call UpdateGameWindow.OnUpdateClick");

            // The next ad time follows the config's 1000 seconds, with a small margin each way.
            Assert.InRange(NextAdIn(), 1000 + 10 - 5, 1000 + 50);
            Assert.True(UpdateGameSimpleUI.instance.window.isActiveAndEnabled);
            Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, game.Output);
            // The blocking loader is hidden afterwards.
            Assert.Equal(0f, BlockingLoading.instance.canvas.alpha);
        }

        [Fact]
        public void Without_a_remote_config_the_shipped_preferences_space_the_ads_and_no_update_is_asked_for()
        {
            using var game = new GameRun().Play();

            game.Run.Do("call SharedUI.OnOpenBuildingClick", "call BusWindow.OnCloseClick", "call SharedUI.OnOpenBuildingClick", "call BusWindow.OnCloseClick");

            // Two closes give only one ad start.
            Assert.Equal(1, game.Output.Split("AdStart:False").Length - 1);
            // The spacing comes from the shipped preferences, 120 seconds.
            Assert.InRange(NextAdIn(), 120 + 10 - 5, 120 + 50);
            // No update window is shown.
            Assert.False(UpdateGameSimpleUI.instance.gameObject.activeSelf);
        }

        [Fact]
        public void The_split_test_group_is_drawn_on_the_first_start_and_kept_for_the_later_ones()
        {
            var data = HostRun.NewDataPath();
            string group;
            using (var game = new GameRun(data))
            {
                // The group is drawn on the first start.
                group = SplitTest.stationsPricesGroup;
                game.Run.Do("quit");
            }

            Assert.Contains(group, new[] { SplitTest.STATION_PRICES_A_control, SplitTest.STATION_PRICES_B_low });
            // Three more starts on the same data keep the same group.
            for (int i = 0; i < 3; i++)
                using (new GameRun(data))
                    Assert.Equal(group, SplitTest.stationsPricesGroup);
            // isLowPrices matches group B, and starts after the first are no longer first
            // launches.
            Assert.Equal(group == SplitTest.STATION_PRICES_B_low, SplitTest.isLowPrices());
            Assert.False(SplitTest.isFirstLaunch());
        }

        [Fact]
        public void The_save_and_log_report_sends_the_save_with_the_error_and_says_when_it_is_done()
        {
            using var game = new GameRun(GameRun.SavedGame(123, 0)).Play();
            (bool sent, string error) done = default;

            // The callback stores whether the report was sent and the error text it carried; the
            // wait lets the send finish.
            LogReporter.SEND_SAVE_AND_LOG("a player's report", (sent, error) => done = (sent, error));
            game.Run.Do("wait 0.1");

            // The callback reports a send, with the player's message as its error text.
            Assert.Equal((true, "a player's report"), done);
            Assert.Contains("\"m\": 1.23", game.Output);
            // The report text ends with the version and then the player's message.
            Assert.Contains("so far):\nv1.0\na player's report", game.Output);
        }
    }
}
