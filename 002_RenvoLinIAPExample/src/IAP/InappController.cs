/*
 * Keeps the store controller once initialization succeeds and turns listener results into the
 * OnResultPurchase event. Each reported product is queued. The queue is drained, confirming and
 * finishing each transaction, only after ProcessBoughtQueue has been called once; after that, new
 * results are confirmed immediately. Initialize must complete before Buy, queue draining or
 * reading GetProductAsync results touch _storeController.
 */
using RenvoLin.IAP.Runtime;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.Purchasing;

namespace RenvoLin.IAP.Example.IAP
{
	public class InappController
	{
		public event Action<ResultPurchase> OnResultPurchase;

		private Task _initPromiseAsync;
		/// <summary>
		/// Stays false until the first ProcessBoughtQueue call, so until then SetIAPResult only
		/// queues products.
		/// </summary>
		private bool _isAvailableCollectProduct;
		private IStoreController _storeController;
		private readonly Queue<Product> _boughtProducts;
		private readonly IAPStoreListener _iapStoreListener;
		
		public IStoreController StoreController => _storeController;

		public InappController(IAPStoreListener iapStoreListener)
		{
			_iapStoreListener = iapStoreListener;
			_boughtProducts = new Queue<Product>();
			_iapStoreListener.OnInitializedEvent += controller => _storeController = controller;
		}

		public async Task Initialize()
		{
			var iapConfig = ProductCatalog.LoadDefaultCatalog();

			_iapStoreListener.SetInAppController(this);
			_initPromiseAsync = _iapStoreListener.InitializeAsync(iapConfig);
			await _initPromiseAsync;
		}
        
		public async Task<Product> GetProductAsync(string id)
		{
			await _initPromiseAsync;

			var product = _storeController.products.WithID(id);
			
			return product;
		}
		
		public void Buy(string id)
		{
			_storeController.InitiatePurchase(id);
		}

		public void SetIAPResult(ResultPurchase resultPurchase)
		{
			OnResultPurchase?.Invoke(resultPurchase);
			// Failed results are queued as well, so their products are also passed to
			// ConfirmPendingPurchase.
			_boughtProducts.Enqueue(resultPurchase.Product);

			if (_isAvailableCollectProduct)
			{
				ProcessBoughtQueue();
			}
		}

		public void ProcessBoughtQueue()
		{
			_isAvailableCollectProduct = true;

			while (_boughtProducts.Count != 0)
			{
				var product = _boughtProducts.Dequeue();
				
				_storeController.ConfirmPendingPurchase(product);
				_iapStoreListener.ExtensionProvider.GetExtension<IAppleExtensions>().FinishTransaction(product);
			}
		}

		/// <summary>
		/// When there is no extension provider yet (before initialization) or no Apple extension,
		/// the method reports false through the same callback without contacting the store.
		/// </summary>
		public void RestorePurchases()
		{
			if (_iapStoreListener.ExtensionProvider == null)
			{
				OnTransactionsRestored(false);
				return;
			}

			var extensions = _iapStoreListener.ExtensionProvider.GetExtension<IAppleExtensions>();
			if (extensions == null)
			{
				OnTransactionsRestored(false);
				return;
			}

			extensions.RestoreTransactions(OnTransactionsRestored);
		}

		private void OnTransactionsRestored(bool success)
		{
			UnityEngine.Debug.Log($"Transactions restored: {success}");
		}
	}
}
