/*
 * Adapts Unity IAP's callback interface to a Task-based initialization and forwards purchase
 * outcomes to InappController. InitializeAsync registers every catalog product with the store and
 * returns a task: OnInitialized completes it and OnInitializeFailed faults it with IAPException.
 * Successful purchases are checked by store receipt validation, reported to the controller, and
 * left pending until the controller confirms them. SetInAppController must run before any purchase
 * callback arrives.
 */
using System.Threading.Tasks;
using RenvoLin.IAP.Runtime;
using UnityEngine.Purchasing;

namespace RenvoLin.IAP.Example.IAP
{
	public class IAPStoreListener : IStoreListener
	{
		public event System.Action<IStoreController> OnInitializedEvent;

		private InappController _inappController;
		private TaskCompletionSource<bool> _initializePromiseAsync;
		protected IExtensionProvider _extensions;
		
		public IExtensionProvider ExtensionProvider => _extensions;

		public void SetInAppController(InappController inappController)
		{
			_inappController = inappController;
		}

		public Task InitializeAsync(ProductCatalog iapConfig)
		{
			_initializePromiseAsync = new TaskCompletionSource<bool>();

			var configuration = InitializeProducts(iapConfig);

			UnityPurchasing.Initialize(this, configuration);

			return _initializePromiseAsync.Task;
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			_extensions = extensions;
			OnInitializedEvent?.Invoke(controller);
			// The Try form does not throw if the task has already been completed or faulted.
			_initializePromiseAsync.TrySetResult(true);
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			_initializePromiseAsync.TrySetException(new IAPException(error));
		}

		/// <summary>
		/// Returning Pending keeps the transaction open until InappController calls
		/// ConfirmPendingPurchase. If validation returns any result other than Valid or
		/// CantValidate, no ResultPurchase is created and the purchase stays pending.
		/// </summary>
		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			UnityReceiptValidation.ValidateByStore(e.purchasedProduct, validation =>
			{
				if (validation == ResultPurchaseValidation.CantValidate || validation == ResultPurchaseValidation.Valid)
				{
					_inappController.SetIAPResult(new ResultPurchase(e.purchasedProduct));
				}
			}, true);

			return PurchaseProcessingResult.Pending;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason purchaseFailureReason)
		{
			_inappController.SetIAPResult(new ResultPurchase(product, purchaseFailureReason));
		}

		private void OnPurchaseSucceeded(Product product)
		{
		}

		private static ConfigurationBuilder InitializeProducts(ProductCatalog iapConfig)
		{
			var configuration = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

			foreach (var product in iapConfig.allProducts)
			{
				configuration.AddProduct(product.id, product.type);
			}

			return configuration;
		}
	}
}
