using System;
using System.Collections.Generic;
using RenvoLin.IAP.Runtime;
using Facebook.Unity;
using JetBrains.Annotations;
using Random = UnityEngine.Random;
using UnityEngine.Purchasing;
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;


public static class Iaps {

  static List<string> processingPurchases = new List<string>();
  static List<string> resolvedPurchases = new List<string>();
  static List<Product> pendingPurchases = new List<Product>();
  private static PurchasesManager _purchases;

  public static void Init() {
    _purchases = GameObject.FindObjectOfType<PurchasesManager>();
    if (_purchases == null) {
      _purchases = new GameObject("IapManager").AddComponent<PurchasesManager>();
      _purchases.init();
    }
    _purchases.actionProcessPurchase = (product) => {
      OnPurchased(product);
    };
    _purchases.actionPurchaseFailed = OnPurchaseFailed;
  }

  static void OnPurchased(Product product) {
    if (resolvedPurchases.Contains(product.transactionID)) return;
    if (!processingPurchases.Contains(product.transactionID)) {
      processingPurchases.Add(product.transactionID);
      addToPending(product);
      sendRenvoLinEventValidation(product);
      sendOurServerValidation(product);
    }
    else {
#if UNITY_EDITOR
      UnityEngine.Debug.LogError("[IAPs.OnPurchased]duplicating");
#endif
    }
  }

  static void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
    Debug.Log($"Purchase failed: {product?.definition.id}, {reason}");
  }

  static void addToPending(Product product) {
    if (product == null || product.definition == null) {
      LogReporter.sendError("addToPending product is null!");
      return;
    }
    if (!pendingPurchases.Exists(p => p.transactionID == product.transactionID)) {
      pendingPurchases.Add(product);
    }
    else {
#if UNITY_EDITOR
      UnityEngine.Debug.LogError("[IAPs.addToPending]duplicating");
#endif
    }

  }

  public static void initiatePurchase(Product product) {
    Analytics.Custom("ad_purchase", "product_id", "" + product.definition.id, "price", "" + product.metadata.localizedPriceString);
    _purchases.initiatePurchase(product.definition.id);
  }

  static void sendRenvoLinEventValidation(Product product) {
    Debug.Log("[Validation]sendRenvoLinEventValidation" + product.definition.storeSpecificId);
  }

  static void sendOurServerValidation(Product product) {
    _purchases.StartCoroutine(coroValidate(product));
  }


  static IEnumerator coroValidate(Product product) {
    yield return null;
    ResolvePendingPurchase(product);
  }

  //=======================================
  public static Product GetNextPendingPurchase() {
    if (pendingPurchases.Count > 0)
      return pendingPurchases[0];
    else
      return null;
  }

  //=======================================
  public static void ResolvePendingPurchase(Product product) {
    if (product != null) {
      pendingPurchases.Remove(product);
      _purchases.confirmPendingPurchase(product);

      resolvedPurchases.Add(product.transactionID);
      processingPurchases.Remove(product.transactionID);

      Analytics.Transaction(product.definition.id, product.definition.storeSpecificId, product.metadata.localizedPrice, product.metadata.isoCurrencyCode, product.transactionID, product.receipt);
      Contexts.sharedInstance.input.CreateEntity().AddPurchase(product);
    }
  }


  //=======================================
  [CanBeNull]
  public static Product GetProduct(string productId) {
    if (_purchases != null) {
      Product product = _purchases.getProduct(productId);
      return product;
    }

    return null;
  }

  public static void RestorePurchases() {
    _purchases.restorePurchases();
  }
}
