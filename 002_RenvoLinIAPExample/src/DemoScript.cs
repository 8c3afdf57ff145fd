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
        }

        private async void Initialize()
        {
            await _inappController.Initialize();
            _inappController.OnResultPurchase += GetPurchaseResult;

            _isInitialized = true;
        }
        
        private void GetPurchaseResult(ResultPurchase result)
        {
            
        }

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
