/*
 * Checks the progress loop: selling stored energy, buying upgrades, research, buying stations and
 * ascension. Each test starts a game from a generated save and drives the UI with "call" commands.
 * Short waits follow the calls so the game's systems act on them before the economic and game
 * contexts are read. Money, Proto and StationPaid read those contexts directly. The Sales
 * listener, attached to a new entity, records each sale the game reports.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Xunit;

namespace Tests.Game
{
    /// <summary>G10, G6, G7, G9, G8: selling energy, upgrades, research, buying a station and ascension.</summary>
    public class ProgressTests
    {
        /// <summary>
        /// The build list row of the solar panel, used both by Build and as a BusBuildingItem
        /// index.
        /// </summary>
        private const string SolarPanel = "6";

        private sealed class Sales : IAnySellEnergyEventListener
        {
            public readonly List<double> Sold = new List<double>();
            /// <summary>
            /// Each sold amount is turned into a double so ranges can be checked.
            /// </summary>
            public void OnAnySellEnergyEvent(GameEntity entity, EngNotation value) => Sold.Add(GameRun.D(value));
        }

        private static double Money(GameRun game) => GameRun.D(game.Contexts.economic.money.value);

        /// <summary>
        /// Single throws unless exactly one proto entity holds the kind's settings.
        /// </summary>
        private static GameEntity Proto(GameRun game, string id) => game.Contexts.game.GetEntitiesWithBuildingProto(id).Single();

        private static bool StationPaid(GameRun game, int id) => game.Contexts.game.GetEntitiesWithStation(id).Single().station.isPaid;

        [Fact]
        public void Selling_energy_turns_all_the_stored_energy_into_as_much_money_and_tells_its_listeners()
        {
            using var game = new GameRun().Play();
            FSM.instance.GetState<MapLogic>().CheatCompleteTutorials(); // the tutorial's sell step would fill the store
            var sales = new Sales();
            game.Contexts.game.CreateEntity().AddAnySellEnergyEventListener(sales);

            // With nothing stored, the sale pays 0 and raises no event.
            game.Run.Do("call SharedUI.OnSellEnergyClick");
            Assert.Equal(0.0, Money(game));
            Assert.Empty(sales.Sold);

            // Two panels that each make 1 a second, left for 10 seconds, store about 20; the range
            // allows for the frames around the wait.
            game.Build(SolarPanel, (0, 0), (1, 1));
            game.Run.Do("wait 10", "call SharedUI.OnSellEnergyClick");

            Assert.InRange(sales.Sold.Single(), 20.0, 20.5);
            // The money equals the single sale, since all the energy became money.
            Assert.Equal(sales.Sold.Single(), Money(game), 6);
            // The energy left is only what was made after the sale.
            Assert.InRange(GameRun.D(game.Contexts.economic.energy.value), 0.0, 0.2);
        }

        [Fact]
        public void An_upgrade_is_paid_at_its_cost_for_the_next_level_and_multiplies_its_buildings_production()
        {
            using var game = new GameRun(GameRun.SavedGame(1000, 0, ("SolarPanel", 0, 0))).Play();

            // Level 1 of Production costs 100 (1000 down to 900) and multiplies production by 1.5;
            // the item then offers level 2 at 200.
            game.Run.Do("call SharedUI.OnOpenUpgradeClick", "call BusUpgradeItem[0].OnBuildClick", "wait 1", "show BusUpgradeItem");
            Assert.Equal(900.0, Money(game), 6);
            Assert.Equal(1.5, GameRun.D(game.Contexts.economic.energyStats.production), 6);
            Assert.Contains("nameText=\"Production 2\" descriptionText=\"Next: 2\" costText=\"200.00\"", game.Output);

            // Level 2 costs 200 (900 down to 700) and production becomes 1.5 × 1.5 = 2.25, so the
            // levels multiply.
            game.Run.Do("call BusUpgradeItem[0].OnBuildClick", "wait 1");
            Assert.Equal(700.0, Money(game), 6);
            Assert.Equal(2.25, GameRun.D(game.Contexts.economic.energyStats.production), 6);
            Assert.Equal(2, game.Contexts.game.GetEntitiesWithUpgrade("Production").Single().upgrade.level);
        }

        [Fact]
        public void An_upgrade_past_its_last_level_or_its_price_is_not_bought_and_a_lifetime_upgrade_adds_to_the_lifetime()
        {
            using (var game = new GameRun(GameRun.SavedGame(3000, 0)).Play())
            {
                game.Run.Do("call SharedUI.OnOpenUpgradeClick");
                // Four tries on the Lifetime item: three levels cost 1400 in all, and the fourth,
                // at 1.60 k, is refused with the money left at 1600.
                for (int i = 0; i < 4; i++) game.Run.Do("call BusUpgradeItem[1].OnBuildClick", "wait 0.1");

                Assert.Contains("Upgrade Lifetime to level 4 can't be bought for 1.60 k", game.Output);
                Assert.Equal(1600.0, Money(game), 6);
                // Each Lifetime level adds 60 seconds: 300 + 3 × 60 = 480.
                Assert.Equal(300 + 3 * 60, Proto(game, "Ship").buildingProto.lifetimeSeconds);
            }

            using var poor = new GameRun(GameRun.SavedGame(150, 0)).Play();
            // With 150 money, level 1 costs 100 and leaves 50; level 2, at 200, is refused.
            poor.Run.Do("call SharedUI.OnOpenUpgradeClick", "call BusUpgradeItem[0].OnBuildClick", "wait 0.1", "call BusUpgradeItem[0].OnBuildClick", "wait 0.1");

            Assert.Equal(50.0, Money(poor), 6);
            Assert.Equal(1, poor.Contexts.game.GetEntitiesWithUpgrade("Production").Single().upgrade.level);
            // The proto's production stays at the single level's 1.5.
            Assert.Equal(1.5, GameRun.D(Proto(poor, "SolarPanel").buildingProto.production), 6);
        }

        [Fact]
        public void Research_paid_in_science_unlocks_its_buildings_in_the_build_list_and_one_not_paid_for_is_refused()
        {
            // A save with 60 science and no money.
            using var game = new GameRun(GameRun.SavedGame(0, 60, 0)).Play();

            // Research item 2 is refused: the science stays at 60 and Refiller stays locked.
            game.Run.Do("call SharedUI.OnOpenResearchClick", "call BusResearchItem[2].OnResearchClick", "wait 0.1");
            Assert.Equal(60.0, GameRun.D(game.Contexts.economic.science.value), 6);
            Assert.False(Proto(game, "Refiller").buildingProto.isUnlocked);

            // Research item 0, Default, costs 50 of the 60 and unlocks Reactor and Tower; the
            // build list then shows Reactor.
            game.Run.Do("call BusResearchItem[0].OnResearchClick", "wait 0.1", "call BusWindow.OnCloseClick",
                "call SharedUI.OnOpenBuildingClick", "show BusBuildingItem");
            Assert.Equal(10.0, GameRun.D(game.Contexts.economic.science.value), 6);
            Assert.Single(game.Contexts.game.GetEntitiesWithResearch("Default"));
            Assert.True(Proto(game, "Reactor").buildingProto.isUnlocked);
            Assert.True(Proto(game, "Tower").buildingProto.isUnlocked);
            Assert.Contains("nameText=\"Reactor 3\"", game.Output);
        }

        [Fact]
        public void A_tap_on_a_station_not_bought_offers_it_at_its_price_and_buying_it_lets_it_take_buildings()
        {
            using var game = new GameRun(GameRun.SavedGame(1500, 0)).Play();

            // A tap on station 12, which is not bought, opens the buy window at 1000; buying it
            // leaves 500, and a panel can then be built there.
            game.Run.Do("call StrategicCameraControl.TapCell 12 0", "show BuyStationWindow", "call BuyStationWindow.OnSoftBuyClick", "wait 0.1");
            game.Build(SolarPanel, (12, 0));

            Assert.Contains("softButtonText=\"1000.00\"", game.Output);
            Assert.True(StationPaid(game, 12));
            Assert.Equal(500.0, Money(game), 6);
            Assert.Contains("SolarPanel(12, 0)", game.Buildings());
        }

        [Fact]
        public void A_station_the_money_does_not_pay_for_stays_closed_and_takes_no_buildings()
        {
            using var game = new GameRun(GameRun.SavedGame(999, 0)).Play();

            // With 999 the purchase is refused; a tap on (13, 0) opens the buy window again, and
            // it is closed at once.
            game.Run.Do("call StrategicCameraControl.TapCell 12 0", "call BuyStationWindow.OnSoftBuyClick", "wait 0.1",
                "call StrategicCameraControl.TapCell 13 0", "call BuyStationWindow.OnCloseClick");
            Assert.IsType<MapState>(FSM.instance.CurrentState);
            // Placing a panel on the station that is not bought is refused with a help text.
            game.Run.Do("call SharedUI.OnOpenBuildingClick", $"call BusBuildingItem[{SolarPanel}].OnBuildClick",
                "call StrategicCameraControl.TapCell 12 0", "show MapDrawBuildingsWindow");

            Assert.False(StationPaid(game, 12));
            Assert.Equal(999.0, Money(game), 6);
            Assert.Contains("helpText=\"Can't be placed here!\"", game.Output);
        }

        [Fact]
        public void Ascension_starts_a_new_run_whose_production_gains_the_bonus_each_time_and_is_kept_after_a_restart()
        {
            // An office and 1000 money before the first ascension.
            var data = GameRun.SavedGame(1000, 0, ("Office", 2, 2));
            using (var game = new GameRun(data).Play())
            {
                // Ascending from the menu clears the buildings and the money and starts ascension
                // 1.
                game.Run.Do("call SharedUI.OnMenuClick", "call MenuWindow.OnAscensionClick", "wait 3");
                Assert.Equal(1, game.Contexts.game.ascension.value);
                Assert.Empty(game.Buildings());
                Assert.Equal(0.0, Money(game));
                Assert.IsType<MapState>(FSM.instance.CurrentState);

                // The second ascension goes through the research window and must log no exception.
                game.Run.Do("call SharedUI.OnOpenResearchClick", "call BusResearchWindow.OnAscensionClick", "wait 3");
                Assert.DoesNotContain("Exception", game.Output);
                game.Build(SolarPanel, (0, 0));
                Assert.Equal(2, game.Contexts.game.ascension.value);
                // One panel now makes 2.25 = 1.5 × 1.5, the bonus applied once for each ascension.
                Assert.Equal(2.25, GameRun.D(game.Contexts.economic.energyStats.production), 6);
                game.Run.Do("quit");
            }

            // The restart keeps the ascension count, the new run's building and its raised
            // production.
            using var next = new GameRun(data).Play();
            Assert.Equal(2, next.Contexts.game.ascension.value);
            Assert.Equal(new[] { "SolarPanel(0, 0)" }, next.Buildings());
            Assert.Equal(2.25, GameRun.D(next.Contexts.economic.energyStats.production), 6);
        }
    }
}
