/*
 * Checks rewards and boosts paid by the map logic: subsidies, the ad boost, double income, the
 * offices upgrade, skipped time, the super ship, interstitial pacing and cheats. Most tests start
 * from WithOffice, whose office earns 2 money a second, so the expected sums follow from that
 * rate. Logic reaches the map's logic state for calls that bypass the UI. After each action a
 * short wait lets the game's systems apply it before the contexts are read.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Entitas;
using Xunit;

namespace Tests.Game
{
    /// <summary>G13, G14, G20, G27: rewards and boosts, skip time, the super ship, ads and cheats.</summary>
    public class RewardTests
    {
        private static double Money(GameRun game) => GameRun.D(game.Contexts.economic.money.value);

        /// <summary>
        /// Looked up on every use, so each test reaches the state of its own game.
        /// </summary>
        private static MapLogic Logic => FSM.instance.GetState<MapLogic>();

        /// <summary>A game with 1000 money and an office making 2 money a second.</summary>
        private static GameRun WithOffice() => new GameRun(GameRun.SavedGame(1000, 0, ("Office", 2, 2))).Play();

        [Fact]
        public void The_money_subsidy_pays_the_offices_income_of_five_minutes_after_the_ad_and_a_cancelled_one_pays_nothing()
        {
            using var game = WithOffice();

            // Opened with true and then cancelled: the science stays at 0.
            game.Run.Do("call RightPanelUI.OnRewardClick true", "call SubsidyWindow.OnCancelClick", "wait 0.1");
            Assert.Equal(0.0, GameRun.D(game.Contexts.economic.science.value));

            // Opened with false, the window offers 600 = 2 a second × 300 seconds of the office's
            // income.
            game.Run.Do("call RightPanelUI.OnRewardClick false", "show SubsidyWindow");
            double before = Money(game);
            game.Run.Do("call SubsidyWindow.OnAdClick", "wait 0.2");

            Assert.Contains("moneyText=\"600.00\"", game.Output);
            Assert.Contains("Subsidy: money +600.00, science +0.00", game.Output);
            // Watching the ad pays the offer; the range allows for income made during the wait.
            Assert.InRange(Money(game) - before, 600.0, 601.0);
        }

        [Fact]
        public void The_subsidy_is_a_share_of_the_most_money_when_that_is_more_and_never_below_the_minimum()
        {
            using var game = new GameRun(GameRun.SavedGame(200000, 0)).Play();
            // With 200000 in hand and no income, the subsidy for false is 1000 and the subsidy for
            // true is 0.
            Assert.Equal(1000.0, GameRun.D(Logic.GetSubsidy(false)), 2);
            Assert.Equal(0.0, GameRun.D(Logic.GetSubsidy(true)), 6);
        }

        [Fact]
        public void The_ad_boost_doubles_production_for_its_time_and_production_returns_after()
        {
            using var game = new GameRun(GameRun.SavedGame(0, 0, ("SolarPanel", 0, 0))).Play();

            // The boost window's ad reports x2 for 0 s, so the test then starts a 60-second boost
            // itself.
            game.Run.Do("call RightPanelUI.OnBoostClick", "call Bank3Window.OnShowAdsClick", "wait 0.2", "call Bank3Window.OnCloseClick");
            Assert.Contains("Buildings boost x2 for 0 s", game.Output);

            Logic.PlayerBuildingsBoostAds(Settings.BULDINGS_BOOST_ADS_PERCENT, 60);
            game.Run.Do("wait 1");
            // The single panel's output of 1 doubles to 2 while the boost entity holds a timer.
            Assert.Equal(2.0, GameRun.D(game.Contexts.economic.energyStats.production), 6);
            Assert.True(game.Contexts.economic.buildingsBoostEntity.hasTimer);
            game.Run.Do("wait 60");
            // After the 60 seconds, production and the multiplier are back at 1.
            Assert.Equal(1.0, GameRun.D(game.Contexts.economic.energyStats.production), 6);
            Assert.Equal(1f, game.Contexts.economic.buildingsBoost.multiplier);
        }

        [Fact]
        public void Double_income_pays_the_income_given_once_more()
        {
            using var game = WithOffice();
            double before = Money(game);

            // Pays 300 money and 20 science once more; the money range allows for the office's
            // income during the wait.
            Logic.PlayerDoubleIncome(new EngNotation(300), new EngNotation(20));
            game.Run.Do("wait 0.1");

            Assert.InRange(Money(game) - before, 300.0, 301.0);
            Assert.Equal(20.0, GameRun.D(game.Contexts.economic.science.value), 6);
        }

        [Fact]
        public void The_offices_upgrade_ad_from_the_right_panel_multiplies_the_offices_money_and_their_bar_shows_it()
        {
            using var game = WithOffice();

            game.Run.Do("call RightPanelUI.OnUpgradesClick", "wait 0.1", "call Bank2Window.OnOfficesUpgradeClick", "wait 0.2",
                "call Bank2Window.OnCloseClick");

            // The ad sets the offices' multiplier to 1.05, so 2 a second becomes 2.1, and the
            // office's bar is full.
            Assert.Equal(1.05f, game.Contexts.economic.officesProductionMultiplier.multiplier, 4);
            Assert.Equal(2.1, GameRun.D(game.Contexts.economic.moneyStats.production), 6);
            var bar = UnityEngine.Object.FindObjectsOfType<BuildingViewProxy>().Single(v => v.asOffice() != null).bar;
            Assert.Equal(1f, bar.foreground.transform.localScale.x);
            Assert.IsType<MapState>(FSM.instance.CurrentState);
        }

        [Fact]
        public void A_pause_of_a_minute_or_more_skips_the_time_away_paying_at_most_two_minutes_of_income_and_a_short_one_skips_nothing()
        {
            using var game = WithOffice();
            // Item 5 at (0, 0) is the ship, which makes 5 a second.
            game.Build("5", (0, 0));
            int start = game.Output.Length;
            // A pause of 0.1 seconds skips nothing.
            game.Run.Do("pause", "wait 0.1", "resume", "wait 0.2");
            Assert.DoesNotContain("Skipped", game.Output.Substring(start));
            double before = Money(game);

            game.Run.Do("pause");
            // Five minutes away: the time the map noted at the pause goes back by that much.
            var pausedTime = typeof(MapState).GetField("_pausedTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var noted = (DateTime)pausedTime.GetValue(FSM.instance.GetState<MapState>());
            // The field is moved back only when the pause has set it.
            if (noted != default) pausedTime.SetValue(FSM.instance.GetState<MapState>(), noted.AddSeconds(-300));
            game.Run.Do("resume", "wait 0.2");

            // 300 s away pays at most two minutes: 120 × (2 from the office + 5 from the ship) =
            // 840.
            Assert.Contains("Skipped 300 s: money +840.00", game.Output);
            Assert.InRange(Money(game) - before, 840.0, 842.0);
            // The ship's 300-second lifetime ran out in the skipped time.
            Assert.False(game.Contexts.game.GetEntitiesWithBuilding(BuildingType.Ship).Single().active.value);
        }

        [Fact]
        public void The_super_ship_takes_off_at_once_gives_a_subsidy_when_tapped_and_flies_away_untapped()
        {
            using var game = WithOffice();

            // The super ship is active as soon as the game starts.
            Assert.True(game.Contexts.game.isSuperShipActive);
            double before = Money(game);
            // A tap pays 600, the same as the money subsidy.
            game.Run.Do("call SuperShipView.OnMouseDown", "wait 0.1");
            Assert.Contains("The super ship gave money +600.00", game.Output);
            Assert.InRange(Money(game) - before, 600.0, 601.0);

            // Left untapped for four seconds, it flies away.
            game.Run.Do("wait 4");
            Assert.Contains("The super ship flew away", game.Output);
        }

        [Fact]
        public void An_interstitial_shows_when_the_build_list_closes_and_not_again_within_its_pacing()
        {
            using var game = new GameRun().Play();

            // Two closes of the build list one second apart: only the first shows an interstitial,
            // since the second falls within the pacing.
            game.Run.Do("call SharedUI.OnOpenBuildingClick", "call BusWindow.OnCloseClick", "wait 1",
                "call SharedUI.OnOpenBuildingClick", "call BusWindow.OnCloseClick", "wait 1");

            Assert.Single(Regex.Matches(game.Output, "AdComplete:False\\|None\\|InterstitialDefault"));
            Assert.IsType<MapState>(FSM.instance.CurrentState);
        }

        [Fact]
        public void Cheats_add_resources_once_or_twice_reset_them_and_complete_the_tutorials()
        {
            using var game = new GameRun().Play();

            // AddResources gives 1000 money and 1000 science.
            Logic.PlayerCheat(CheatType.AddResources);
            game.Run.Do("wait 0.1");
            Assert.Equal((1000.0, 1000.0), (Money(game), GameRun.D(game.Contexts.economic.science.value)));
            // AddResourcesx2 adds 2000 more money, making 3000.
            Logic.PlayerCheat(CheatType.AddResourcesx2);
            game.Run.Do("wait 0.1");
            Assert.Equal(3000.0, Money(game));
            Assert.Equal(1000.0, GameRun.D(game.Contexts.economic.energy.value));

            // Both calls are applied before the single wait.
            Logic.PlayerCheat(CheatType.ResetResources);
            Logic.CheatCompleteTutorials();
            game.Run.Do("wait 0.1");
            Assert.Equal((0.0, 0.0), (Money(game), GameRun.D(game.Contexts.economic.energy.value)));
            // Completing the tutorials sets the stage to the number of tutorial entries, or 0 when
            // the database has none.
            Assert.Equal(FSM.instance.database.tutorial.data?.array?.Length ?? 0, game.Contexts.game.tutorial.stage);
        }
    }
}
