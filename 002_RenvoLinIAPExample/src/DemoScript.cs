/*
 * Unity component that creates the store listener and controller on Awake and starts asynchronous
 * store initialization. Once initialization finishes, it subscribes to purchase results and drains
 * any purchases that were queued earlier. The public Purchase method buys the product id set in
 * the Inspector.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using RenvoLin.IAP.Example.IAP;
using RenvoLin.IAP.Runtime;


namespace RenvoLin.IAP.Example
{
    public class DemoScript : MonoBehaviour
    {
        [SerializeField]
        private string _productId;
        private IAPStoreListener _storeListener;
        private InappController _inappController;
        private bool _isInitialized;
        
        private void Awake()
        {
            _storeListener = new IAPStoreListener();
            _inappController = new InappController(_storeListener);
            Initialize();
        }

        private async void Initialize()
        {
            // Results that arrive before this await completes reach no subscriber yet; they wait
            // in the controller's queue, and the next line confirms them.
            await _inappController.Initialize();
            _inappController.OnResultPurchase += GetPurchaseResult;
            _inappController.ProcessBoughtQueue();

            _isInitialized = true;
        }
        
        private void GetPurchaseResult(ResultPurchase result)
        {
            if (result.IsSuccess)
                Debug.Log($"Purchase succeeded: {result.Product.definition.id}");
            else
                Debug.Log($"Purchase failed: {result.Product?.definition.id}, {result.PurchaseFailureReason}");
        }

        /// <summary>
        /// Takes no parameters, so it can be bound to a UI event such as a button click.
        /// </summary>
        public void Purchase()
        {
            Purchase(_productId);
        }

        private void Purchase(string productId)
        {
            _inappController.Buy(productId);
        }
	}
}
