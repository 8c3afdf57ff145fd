/*
 * Immutable outcome of a purchase. The one-argument constructor marks success, and the
 * two-argument constructor records a failure reason and leaves IsSuccess false.
 */
using UnityEngine.Purchasing;

namespace RenvoLin.IAP.Example.IAP
{
	public class ResultPurchase
	{
		public bool IsSuccess { get; }
		public Product Product { get; }
		public PurchaseFailureReason PurchaseFailureReason { get; }

		public ResultPurchase(Product product)
		{
			IsSuccess = true;
			Product = product;
		}

		public ResultPurchase(Product product, PurchaseFailureReason purchaseFailureReason)
		{
			Product = product;
			PurchaseFailureReason = purchaseFailureReason;
		}
	}
}
