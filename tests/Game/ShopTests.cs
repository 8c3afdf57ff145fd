/*
 * Drives the game's menu, shop and purchase flow through host commands and checks the printed
 * output, the economic context and the saved file. Each test builds a GameRun, sometimes from a
 * saved game, plays it and sends commands through game.Run.Do. The waits let a purchase's result
 * reach the game before the assertions run. Purchases go from Iaps to the store. The default store
 * declines payment and the game prints a failure. Tests that set StandInStore.Current to a
 * PaidStore after Play get their goods granted.
 */
using System.IO;
using System.Linq;
using Entitas;
using Newtonsoft.Json.Linq;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests.Game
{
    /// <summary>G15, G16: the main menu and skins; the shop, bank and purchases.</summary>
    public class ShopTests
    {
        /// <summary>
        /// GameRun.D turns the money component into a double, so amounts can be compared as
        /// numbers.
        /// </summary>
        private static double Money(GameRun game) => GameRun.D(game.Contexts.economic.money.value);

        /// <summary>Buys the product at the store, as a billing button does.</summary>
        private static void Buy(GameRun game, string id)
        {
            // Looks the product up by id and starts the purchase directly, without the shop UI;
            // the short wait lets the store's answer and any grant land before the caller asserts.
            Iaps.initiatePurchase(Iaps.GetProduct(id));
            game.Run.Do("wait 0.2");
        }

        [Fact]
        public void The_menu_sets_a_bought_skin_sends_one_not_bought_to_the_store_and_opens_its_links()
        {
            using var game = new GameRun().Play();

            // The skin index is zero-based: OnSetSkin 1 asks the store for a_skin_2, which is not
            // bought and is declined, and OnSetSkin 0 then sets Skin1, which needs no purchase.
            game.Run.Do("call SharedUI.OnMenuClick", "call MenuWindow.OnSetSkin 1", "wait 0.2", "call MenuWindow.OnSetSkin 0", "wait 0.1",
                "call MenuWindow.OnRateClick", "call MenuWindow.OnSupportClick", "call MenuWindow.OnDiscordClick", "call MenuWindow.OnCloseClick");

            Assert.Contains("Purchase failed: a_skin_2 220, PaymentDeclined", game.Output);
            Assert.Contains("Skin Skin1 set", game.Output);
            Assert.Equal(SkinType.Skin1, game.Contexts.economic.currentSkin.value);
            Assert.Contains("OpenURL mailto:" + Settings.SUPPORT_EMAIL, game.Output);
            Assert.Contains("OpenURL " + Settings.DISCORD_INVITE_LINK, game.Output);
            Assert.IsType<MapState>(FSM.instance.CurrentState);
        }

        [Fact]
        public void Resetting_progress_forgets_the_save_and_the_next_game_starts_anew()
        {
            var data = GameRun.SavedGame(1000, 0, ("SolarPanel", 0, 0));
            using var game = new GameRun(data).Play();

            // Resetting from the menu returns to the startup state, and the next Play loads
            // neither the saved SolarPanel nor the 1000 money.
            game.Run.Do("call SharedUI.OnMenuClick", "call MenuWindow.OnResetProgressClick", "wait 1");
            Assert.IsType<StartupState>(FSM.instance.CurrentState);
            game.Play();

            Assert.Empty(game.Buildings());
            Assert.Equal(0.0, Money(game));
        }

        [Fact]
        public void The_unpaid_store_declines_the_shop_s_skin_and_nothing_is_granted()
        {
            using var game = new GameRun().Play();

            // The shop's index 2 maps to a_skin_3, the same offset the menu uses; the declined
            // payment adds no skin, and the restore afterwards fails too.
            game.Run.Do("call RightPanelUI.OnShopClick", "call BankWindow.OnSetSkin 2", "wait 0.2");
            Iaps.RestorePurchases();
            game.Run.Do("wait 0.1");

            Assert.Contains("Purchase failed: a_skin_3 220, PaymentDeclined", game.Output);
            Assert.Empty(game.Contexts.economic.playerInventory.boughtSkins);
            Assert.Contains("RestorePurchases FAIL", game.Output);
        }

        [Fact]
        public void A_purchase_typed_without_its_optional_payload_goes_to_the_store_and_a_value_of_the_wrong_kind_is_refused()
        {
            using var game = new GameRun().Play();

            // The host cannot turn x into ProcessPurchase's parameter, so it prints Can't do;
            // initiatePurchase given only an id still reaches the store.
            game.Run.Do("call PurchasesManager.ProcessPurchase x", "call PurchasesManager.initiatePurchase a_tools_48", "wait 0.2");

            Assert.Contains("Can't do 'call PurchasesManager.ProcessPurchase x'", game.Output);
            Assert.Contains("Purchase failed: a_tools_48", game.Output);
        }

        [Fact]
        public void A_paid_skin_and_premium_are_granted_once_saved_and_the_premium_doubles_the_offices_money()
        {
            var data = GameRun.SavedGame(0, 0, ("Office", 2, 2));
            using var game = new GameRun(data).Play();
            // The store switches to paid only after Play, so startup still runs with the default
            // store.
            StandInStore.Current = new PaidStore();

            game.Run.Do("call RightPanelUI.OnShopClick", "call BankWindow.OnSetSkin 1", "wait 0.2", "call BankWindow.OnCloseClick");
            Buy(game, IAPGoods.premium);
            var product = Iaps.GetProduct(IAPGoods.premium);
            // Processing the premium product a second time must not raise the premium level past
            // 1.
            PurchasesManager.instance.actionProcessPurchase(product);
            game.Run.Do("wait 0.2");

            var economic = game.Contexts.economic;
            Assert.Equal(new[] { SkinType.Skin2 }, economic.playerInventory.boughtSkins);
            Assert.Equal(SkinType.Skin2, economic.currentSkin.value);
            Assert.Equal(1, economic.premiumAccount.level);
            Assert.Equal(50, economic.playerInventory.forestTools);
            // An office makes 2 without premium; level 1 doubles that to 4, compared to six
            // decimal places.
            Assert.Equal(4.0, GameRun.D(economic.moneyStats.production), 6);
            // Reading PlayerSave.json back shows the grants were saved: Skin2 is stored as skin
            // index 1.
            var save = JObject.Parse(File.ReadAllText(Path.Combine(data, "PlayerSave.json")));
            Assert.Equal(1, (int)save["economic"]["premiumLevel"]);
            Assert.Equal(1, (int)save["inventory"]["skins"][0]);
        }

        [Fact]
        public void Each_kind_of_product_grants_its_goods()
        {
            using var game = new GameRun(GameRun.SavedGame(0, 0, ("Office", 2, 2))).Play();
            StandInStore.Current = new PaidStore();
            var economic = game.Contexts.economic;

            // The checks build on each other, so order matters: tools_40 gives 40, and
            // remove_all_junk later adds 50 for 90.
            Buy(game, IAPGoods.tools_40);
            Assert.Equal(40, economic.playerInventory.forestTools);

            Buy(game, IAPGoods.station_0);
            Assert.True(game.Contexts.game.GetEntitiesWithStation(12).Single().station.isPaid);

            Buy(game, IAPGoods.remove_all_junk);
            Assert.All(game.Contexts.game.GetEntities(GameMatcher.Obstacle), o => Assert.Equal(0, o.obstacle.hp));
            Assert.True(economic.playerInventory.allObstaclesRemoved);
            Assert.Equal(90, economic.playerInventory.forestTools);

            double before = Money(game);
            Buy(game, IAPGoods.offer_money_1);
            // The grant is 7200, which is 2 * 3600; the upper bound allows up to 2 of income
            // earned during the wait.
            Assert.InRange(Money(game) - before, 2 * 3600.0, 2 * 3600.0 + 2);

            Buy(game, IAPGoods.buildings_boost);
            Assert.Contains("Purchase granted: " + IAPGoods.buildings_boost, game.Output);
        }
    }
}
