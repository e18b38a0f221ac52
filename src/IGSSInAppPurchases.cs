/// <summary>
/// Callbacks telling an implementer a purchase of an SKU was canceled or succeeded.
/// </summary>
public interface IGSSInAppPurchases
{
  void PurchaseCanceled(string sku);
  void PurchaseSuccessful(string sku);
}
