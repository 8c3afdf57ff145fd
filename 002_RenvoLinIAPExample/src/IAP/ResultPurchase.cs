using UnityEngine.Purchasing;

namespace RenvoLin.IAP.Example.IAP
{
	public class ResultPurchase
	{
		public bool IsSuccess { get; }
		public Product Product { get; }
		public PurchaseFailureReason PurchaseFailureReason { get; }
	}
}
