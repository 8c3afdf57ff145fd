/// <summary>
/// Window that turns the billing button for one product id on or off.
/// </summary>
public interface IBillingWindow
{
    void UpdateBillingButton(string productId, bool isActive);
}
