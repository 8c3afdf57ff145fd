/*
 * Tests purchase validation from start to finish. Each test uses BuyWithReceipt to run a
 * consumable purchase through Unity IAP, which yields a product carrying a receipt. It then calls
 * a validation entry point and runs one EngineLoop.Frame so the callback can fill in the verdict.
 * The first test checks each JSON field of the request against the values fed in. The other two
 * check the Valid and CantValidate verdicts from store validation.
 */
using System;
using Newtonsoft.Json.Linq;
using RenvoLin.IAP.Runtime;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests.IAP
{
    /// <summary>L1: a purchase is validated on the validation server.</summary>
    public class ValidationTests
    {
        /// <summary>
        /// Keeps the controller from initialization and the product from ProcessPurchase. Returning
        /// Pending leaves the transaction open in Unity IAP.
        /// </summary>
        private sealed class Listener : IStoreListener
        {
            public IStoreController Controller;
            public Product Bought;
            public void OnInitializeFailed(InitializationFailureReason error) { }
            public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) { Bought = e.purchasedProduct; return PurchaseProcessingResult.Pending; }
            public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) { }
            public void OnInitialized(IStoreController controller, IExtensionProvider extensions) => Controller = controller;
        }

        /// <summary>
        /// Order matters here. One frame after Initialize lets OnInitialized set Controller before
        /// InitiatePurchase uses it, and another frame lets ProcessPurchase record the product.
        /// PaidStore is current only for the purchase, and a new StandInStore is put back
        /// afterward.
        /// </summary>
        private static Product BuyWithReceipt(string id)
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", HostRun.NewDataPath());
            EngineLoop.Reset();
            EngineLoop.Enter();
            var listener = new Listener();
            UnityPurchasing.Initialize(listener, ConfigurationBuilder.Instance(StandardPurchasingModule.Instance()).AddProduct(id, ProductType.Consumable));
            EngineLoop.Frame();
            StandInStore.Current = new PaidStore();
            listener.Controller.InitiatePurchase(id);
            EngineLoop.Frame();
            StandInStore.Current = new StandInStore();
            return listener.Bought;
        }

        [Fact]
        public void Validate_posts_the_request_model_as_json_and_gives_the_servers_verdict()
        {
            using var server = LocalServer.Start(port => new ValidationServer.ValidationServer(port));
            var product = BuyWithReceipt("coins_pack_small");
            // Set before Validate, which sends it as the idfa field checked below.
            PlayerPrefs.SetString("IDFA", "idfa-42");
            ResultPurchaseValidation verdict = null;
            // Taken before the call so the sent timestamp can be bounded on both sides.
            long before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            new IAPServerValidation().Validate(product, "af-7", "2.5", true, r => verdict = r);
            // The verdict stays null until this frame runs the callback.
            EngineLoop.Frame();

            Assert.Equal(ResultPurchaseValidation.NotValid, verdict);
            var (contentType, body) = Assert.Single(server.Received);
            Assert.Equal("application/json", contentType);
            var json = JObject.Parse(body);
            Assert.Equal("idfa-42", (string)json["idfa"]);
            Assert.Equal(product.receipt, (string)json["reciept"]);
            Assert.Equal("coins_pack_small", (string)json["productId"]);
            Assert.Equal(Application.identifier, (string)json["bundleID"]);
            Assert.InRange((long)json["timestamp"], before, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            Assert.Equal("2.5", (string)json["appVersion"]);
            // Comes from the true passed as Validate's fourth argument.
            Assert.True((bool)json["Subscription"]);
            Assert.Equal("af-7", (string)json["appsflyer_id"]);
        }

        [Fact]
        public void A_valid_receipt_is_reported_valid()
        {
            using var server = LocalServer.Start(port => new ValidServer(port));
            var product = BuyWithReceipt("coins_pack_small");
            ResultPurchaseValidation verdict = null;

            UnityReceiptValidation.ValidateByStore(product, r => verdict = r, false);
            EngineLoop.Frame();

            Assert.Equal(ResultPurchaseValidation.Valid, verdict);
            Assert.NotEqual(ResultPurchaseValidation.CantValidate, verdict);
        }

        [Fact]
        public void Without_a_reachable_server_the_store_validation_cant_validate()
        {
            var product = BuyWithReceipt("coins_pack_small");
            // Set only after the purchase, so it affects just the validation call.
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "purchase-validation.example=http://127.0.0.1:" + HostRun.FreePort());
            ResultPurchaseValidation verdict = null;

            UnityReceiptValidation.ValidateByStore(product, r => verdict = r, false);
            EngineLoop.Frame();

            Assert.Equal(ResultPurchaseValidation.CantValidate, verdict);
        }
    }
}
