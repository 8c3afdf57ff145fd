/*
 * Input-context component carrying one Unity IAP Product.
 */
using UnityEngine.Purchasing;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class PurchaseComponent : IComponent
{		
  public Product product;
}
