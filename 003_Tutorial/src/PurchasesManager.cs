/*
 * A Unity component that implements IStoreListener. init registers every IAPGoods product by type
 * and starts Unity IAP, and OnInitialized stores the controller. Purchase and failure callbacks
 * are forwarded to the two Action properties, which the caller must assign first. Purchases stay
 * pending in the store until confirmPendingPurchase is called. Lookups, purchases and restores do
 * nothing useful before initialization.
 */
using System;
using System.Runtime.InteropServices;
using RenvoLin.IAP.Runtime;
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchasesManager:MonoBehaviour, IStoreListener{
  /// <summary>
  /// Set in Awake. init passes it to UnityPurchasing.Initialize, so Awake must already have run on
  /// this component, which AddComponent does immediately.
  /// </summary>
  public static PurchasesManager instance;
  /// <summary>
  /// Static, so the controller and extensions are shared by every instance and outlive the
  /// component that received OnInitialized.
  /// </summary>
  private static IStoreController storeController;
  private static IExtensionProvider m_StoreExtensionProvider;
  private bool lockedUI = false;
  /// <summary>
  /// Set only by OnInitialized and checked by confirmPendingPurchase, while IsInitialized tests the
  /// two stored objects instead.
  /// </summary>
  private bool initializedCalled;
  public Action<Product> actionProcessPurchase { get; set; }
  public Action<Product, PurchaseFailureReason> actionPurchaseFailed { get; set; }

  void Awake() {
    instance = this;
  }

  void Start() {
  }

  private bool IsInitialized() {
    return storeController != null && m_StoreExtensionProvider != null;
  }

  public void init() {
    var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
    foreach (var id in IAPGoods.Consumable) {
      builder.AddProduct(id, ProductType.Consumable);
    }
    foreach (var id in IAPGoods.NonConsumable) {
      builder.AddProduct(id, ProductType.NonConsumable);
    }
    foreach (var id in IAPGoods.Stations) {
      builder.AddProduct(id, ProductType.NonConsumable);
    }
    // The premium id is added as a subscription on its own, outside the three arrays.
    builder.AddProduct(IAPGoods.premium, ProductType.Subscription);
    UnityPurchasing.Initialize(PurchasesManager.instance, builder);
  }

  public void OnInitializeFailed(InitializationFailureReason error) {
    Debug.LogError($"OnInitializeFailed {error}");
  }

  public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
    Debug.Log("OnInitialized");
    initializedCalled = true;
    storeController = controller;
    m_StoreExtensionProvider = extensions;
  }

  /// <summary>
  /// Returning Pending keeps each transaction open in the store until ConfirmPendingPurchase is
  /// called for it, so the handler can validate the purchase before it is finished.
  /// </summary>
  public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
    // Invoked without a null check, so actionProcessPurchase must be assigned before the store
    // delivers a purchase.
    actionProcessPurchase(e.purchasedProduct);
    return PurchaseProcessingResult.Pending;
  }

  public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
    Debug.Log($"OnPurchaseFailed: FAIL. Product: '{product.definition.storeSpecificId}', PurchaseFailureReason: {failureReason}. metadata: {product.metadata}. sku_ava: {product.availableToPurchase}. trID: {product.transactionID}");
    // Likewise, actionPurchaseFailed must be assigned before any failure arrives.
    actionPurchaseFailed(product, failureReason);
  }

  public Product getProduct(string id) {
    if (IsInitialized()) {
      // Returns null when the store is not initialized or the product is missing or not available
      // to purchase.
      Product product = storeController.products.WithID(id);
      if (product != null && product.availableToPurchase) {
        return product;
      }
    }

    return null;
  }

  public void confirmPendingPurchase(Product product) {
    if (initializedCalled) {
      storeController.ConfirmPendingPurchase(product);
    }
  }

  /// <summary>
  /// payload is passed through to the store unchanged and may be omitted.
  /// </summary>
  public void initiatePurchase(string productId, [Optional] string payload) {
    Product product = IsInitialized() ? storeController.products.WithID(productId) : null;
    if (product != null && product.availableToPurchase) {
      storeController.InitiatePurchase(product, payload);
    }
    else {
      Debug.LogError("initiatePurchase FAIL. Product not available: " + productId);
    }
  }

  public void restorePurchases() {
    if (!IsInitialized()) {
      Debug.LogError("RestorePurchases FAIL. Not initialized.");
      return;
    }

    // If we are running on an Apple device ... 
    if (Application.platform == RuntimePlatform.IPhonePlayer ||
        Application.platform == RuntimePlatform.OSXPlayer) {
      // ... begin restoring purchases
      Debug.Log("RestorePurchases started ...");

      // Fetch the Apple store-specific subsystem.
      var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
      // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
      // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
      apple.RestoreTransactions(OnTransactionsRestored);
    }
    else {
      // We are not running on an Apple device. No work is necessary to restore purchases.
      Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
    }
  }

  /// <summary>
  /// Only logs the success flag passed back by the Apple restore call.
  /// </summary>
  void OnTransactionsRestored(bool success) {
    Debug.Log("RestorePurchases continuing: " + success + ". If no further messages, no purchases available to restore.");
  }
}
