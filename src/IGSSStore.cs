/// <summary>
/// Store callbacks for a purchase, item unlock or level reward, each with status and coins in hand.
/// </summary>
public interface IGSSStore
{
  void BuyItemSuccess(PELDERIXStore.ItemNameUnlockByCoins itemName, bool status, int coinsInHand);
  void PurchaseCompleted(string sku, bool status, int coinsInHand);
  void ShowLevelReward(bool status, int reward, int coinsInHand);
}
