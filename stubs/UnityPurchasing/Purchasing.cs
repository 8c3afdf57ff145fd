// Stand-in for Unity IAP. The store answers unpaid: every purchase of a known product fails as declined, an unknown
// product as unavailable. Only code among the tests may switch it to paid, by putting a StandInStore that pays into
// StandInStore.Current. Store callbacks come on the next frame, as from a real store.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled,
        PaymentDeclined, DuplicateTransaction, Unknown
    }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum AppStore { NotSpecified, GooglePlay, AppleAppStore, fake }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public ProductDefinition(string id, ProductType type) : this(id, id, type) { }

        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        /// <summary>
        /// Always true here; Unity's product definitions can be disabled.
        /// </summary>
        public bool enabled => true;
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; } = "";
        public string localizedTitle { get; internal set; } = "";
        public string localizedDescription { get; internal set; } = "";
        public string isoCurrencyCode { get; internal set; } = "";
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, bool available)
        {
            this.definition = definition;
            availableToPurchase = available;
            // Only the title is filled, with the id; price, currency and description stay empty or
            // zero, whereas Unity fills them from the store.
            metadata = new ProductMetadata { localizedTitle = definition.id };
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase { get; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
        public bool hasReceipt => !string.IsNullOrEmpty(receipt);
    }

    public class ProductCollection
    {
        private readonly Product[] _products;

        internal ProductCollection(IEnumerable<Product> products) { _products = products.ToArray(); }

        public Product[] all => _products;
        public HashSet<Product> set => new HashSet<Product>(_products);
        public Product WithID(string id) => _products.FirstOrDefault(p => p.definition.id == id);
        public Product WithStoreSpecificID(string id) => _products.FirstOrDefault(p => p.definition.storeSpecificId == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product, string payload);
        void InitiatePurchase(string productId, string payload);
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void FinishTransaction(Product product);
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => instance;
        public static StandardPurchasingModule Instance(AppStore store) => instance;
        /// <summary>
        /// Always fake, and Instance ignores the store it is asked for; Unity reports the store
        /// selected for the build.
        /// </summary>
        public AppStore appStore => AppStore.fake;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        private ConfigurationBuilder() { }

        /// <summary>
        /// The modules are ignored; the builder only collects product definitions.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public HashSet<ProductDefinition> products => new HashSet<ProductDefinition>(definitions);

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (definitions.All(d => d.id != id)) definitions.Add(new ProductDefinition(id, type));
            return this;
        }

        /// <summary>
        /// The store IDs are dropped, so the store-specific id is always the product id; Unity uses
        /// the ID given for the current store.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) => AddProduct(id, type);
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) _ids[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _ids.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _ids.GetEnumerator();
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStoreController(listener, builder.definitions);
            EngineLoop.NextFrame(() =>
            {
                if (store.products.all.Length == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else listener.OnInitialized(store, store);
            });
        }
    }

    /// <summary>The store behind UnityPurchasing. It answers unpaid: it never takes the player's payment.</summary>
    public class StandInStore
    {
        public static StandInStore Current { get; set; } = new StandInStore();

        /// <summary>Whether the player pays for the product.</summary>
        protected internal virtual bool Pay(Product product) => false;
    }

    internal sealed class StandInStoreController : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions
    {
        private readonly IStoreListener _listener;
        private readonly HashSet<Product> _pending = new HashSet<Product>();
        private readonly HashSet<Product> _owned = new HashSet<Product>();

        public StandInStoreController(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            _listener = listener;
            products = new ProductCollection(definitions.Select(d => new Product(d, true)));
        }

        public ProductCollection products { get; }

        /// <summary>
        /// The payload is ignored here, whereas Unity hands it to the store.
        /// </summary>
        public void InitiatePurchase(Product product, string payload) => EngineLoop.NextFrame(() => Purchase(product));
        public void InitiatePurchase(string productId, string payload) => InitiatePurchase(products.WithID(productId) ?? Unknown(productId), payload);
        public void InitiatePurchase(Product product) => InitiatePurchase(product, "");
        public void InitiatePurchase(string productId) => InitiatePurchase(productId, "");

        private static Product Unknown(string id) => new Product(new ProductDefinition(id, ProductType.Consumable), false);

        private void Purchase(Product product)
        {
            if (product == null || !product.availableToPurchase || !products.all.Contains(product))
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
            else if (_pending.Contains(product))
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending);
            else if (!StandInStore.Current.Pay(product))
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            else
            {
                product.transactionID = Guid.NewGuid().ToString("N");
                // The Payload field holds only the product id, where Unity puts the store's own
                // receipt data.
                product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"" + product.definition.id + "\"}";
                Deliver(product);
            }
        }

        private void Deliver(Product product)
        {
            if (product.definition.type != ProductType.Consumable) _owned.Add(product);
            _pending.Add(product);
            if (_listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete) _pending.Remove(product);
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (product == null) Debug.LogError("Unable to confirm purchase with null Product");
            else if (_pending.Remove(product)) Debug.Log("Purchase confirmed: " + product.definition.id);
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback)
        {
            EngineLoop.NextFrame(() =>
            {
                foreach (var product in _owned.ToArray()) Deliver(product);
                callback?.Invoke(true);
            });
        }

        /// <summary>
        /// Does nothing here; in Unity it finishes the product's transaction with Apple's store.
        /// </summary>
        public void FinishTransaction(Product product) { }
    }

    [Serializable]
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;
    }

    /// <summary>The product catalog, read from the data file Resources/IAPProductCatalog.json.</summary>
    [Serializable]
    public class ProductCatalog
    {
        public List<ProductCatalogItem> products = new List<ProductCatalogItem>();

        public ICollection<ProductCatalogItem> allProducts => products;
        public ICollection<ProductCatalogItem> allValidProducts => products.Where(p => !string.IsNullOrEmpty(p.id)).ToList();

        public static ProductCatalog LoadDefaultCatalog()
        {
            var asset = Resources.Load<TextAsset>("IAPProductCatalog");
            return asset == null ? new ProductCatalog() : JsonUtility.FromJson<ProductCatalog>(asset.text);
        }
    }
}
