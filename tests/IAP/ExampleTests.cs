/*
 * Runs the IAP example's DemoScript under the host and checks store setup, declined and paid
 * purchases, receipt checks and restore. Controller uses reflection to read DemoScript's private
 * _inappController, so tests can call the InappController directly. Paid tests first start a local
 * validation server, which points the host-name setting at it, then start the host and switch the
 * store to PaidStore. ValidServer accepts every receipt, while the base ValidationServer used here
 * leaves the purchase without a result.
 */
using System.Linq;
using System.Reflection;
using RenvoLin.IAP.Example;
using RenvoLin.IAP.Example.IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests.IAP
{
    /// <summary>E1–E3: the example's DemoScript started by the host.</summary>
    public class ExampleTests
    {
        /// <summary>
        /// Reads the field from the DemoScript found in the scene; if the field is renamed,
        /// GetField returns null and this throws.
        /// </summary>
        private static InappController Controller()
            => (InappController)typeof(DemoScript).GetField("_inappController", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(Object.FindObjectOfType<DemoScript>());

        [Fact]
        public void Start_initialises_the_store_with_the_catalog_products()
        {
            // The half-second wait lets Start set up the store before its products are read.
            using var run = new HostRun("example").Do("wait 0.5");

            var ids = Controller().StoreController.products.all.Where(p => p.availableToPurchase).Select(p => p.definition.id);

            // Only products available to purchase are counted, and the ids are sorted so the
            // store's order does not matter.
            Assert.Equal(new[] { "coins_pack_small", "remove_ads", "vip_subscription" }, ids.OrderBy(i => i));
        }

        [Fact]
        public void The_unpaid_store_declines_a_purchase_and_an_unknown_product_is_unavailable()
        {
            // _productId is set through the host before each Purchase: a catalog id is declined by
            // the unpaid store, and an unknown id is reported unavailable.
            using var run = new HostRun("example").Do(
                "wait 0.5",
                "set DemoScript._productId coins_pack_small", "call DemoScript.Purchase",
                "set DemoScript._productId no_such_product", "call DemoScript.Purchase");

            Assert.Contains("Purchase failed: coins_pack_small, PaymentDeclined", run.Output);
            Assert.Contains("Purchase failed: no_such_product, ProductUnavailable", run.Output);
            Assert.DoesNotContain("Purchase succeeded", run.Output);
        }

        [Fact]
        public void A_paid_purchase_with_a_valid_receipt_succeeds_and_is_confirmed()
        {
            // The server starts before the host, so its host-name setting is in place when the
            // receipt is sent.
            using var server = LocalServer.Start(port => new ValidServer(port));
            using var run = new HostRun("example").Do("wait 0.5", "set DemoScript._productId coins_pack_small");
            StandInStore.Current = new PaidStore();

            run.Do("call DemoScript.Purchase", "wait 0.5");

            Assert.Contains("Purchase succeeded: coins_pack_small", run.Output);
            Assert.Contains("Purchase confirmed: coins_pack_small", run.Output);
            // Exactly one validation request arrives, and its body names the product.
            Assert.Contains("coins_pack_small", Assert.Single(server.Received).body);
        }

        [Fact]
        public void A_paid_purchase_whose_receipt_is_not_valid_gives_no_result_and_stays_pending()
        {
            // The base server does not accept this receipt, so there is neither success nor
            // confirmation, although one request still reaches it.
            using var server = LocalServer.Start(port => new ValidationServer.ValidationServer(port));
            using var run = new HostRun("example").Do("wait 0.5", "set DemoScript._productId coins_pack_small");
            StandInStore.Current = new PaidStore();

            run.Do("call DemoScript.Purchase", "wait 0.5");

            Assert.Single(server.Received);
            Assert.DoesNotContain("Purchase succeeded", run.Output);
            Assert.DoesNotContain("Purchase confirmed", run.Output);
        }

        [Fact]
        public void Product_lookup_and_restore_give_back_what_was_bought()
        {
            using var server = LocalServer.Start(port => new ValidServer(port));
            using var run = new HostRun("example").Do("wait 0.5", "set DemoScript._productId remove_ads");
            StandInStore.Current = new PaidStore();
            run.Do("call DemoScript.Purchase", "wait 0.5");

            // The lookup must complete within the wait, and the restore gives back the owned
            // remove_ads.
            var lookup = Controller().GetProductAsync("remove_ads");
            Controller().RestorePurchases();
            run.Do("wait 0.5");

            Assert.True(lookup.IsCompleted);
            Assert.Equal("remove_ads", lookup.Result.definition.id);
            Assert.Contains("Transactions restored: True", run.Output);
            // Splitting on the message gives one more piece than it has occurrences, so two
            // occurrences mean success was printed once when bought and once on restore.
            Assert.Equal(2, run.Output.Split("Purchase succeeded: remove_ads").Length - 1);
        }
    }
}
