/*
 * Tests the coin store kit in its Economy example scene, the ads example scene and the Soomla
 * store event classes. The Economy tests share the store singleton and its PlayerPrefs-backed coin
 * balance, which the tests overwrite to reach exact prices. Purchases are granted only once
 * PELDERIXInAppPurchases.paidForTest is set, so each test checks the unpaid path first and the
 * paid one after.
 */
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The store kit, its economy example, the ads example and the store events.
public class StoreKitTests : GameTest
{
	static PELDERIXStore Store => PELDERIXStore.Instance;

	void OpenEconomy()
	{
		Scenes.Start("Economy");
		// The short wait lets the scene finish starting before its store and buttons are used.
		Do("wait 0.1");
	}

	[Fact]
	public void StoreKitSellsForCoinsThroughTheConfirmationDialog()
	{
		OpenEconomy();
		// Opening the scene credits a reward between 140 and 180 coins on top of the default
		// balance.
		int reward = Store.getCoins() - PELDERIXStore.Default_Coins_In_Hand;
		Assert.InRange(reward, 140, 180);
		Assert.Equal(1600, Store.getVehiclePrice(1));
		Assert.Equal(4000, Store.getEpisodePrice(1));
		Do("click PELDERIXEconomyExample Play", "click PELDERIXEconomyExample VehicleSelected 1");
		Assert.Equal("Do you want to unlock this vehicle by 1600 coins?", TextOf("confirmationDialog(Clone)/Background/Panel/Message"));
		Do("click confirmationDialog(Clone) showConfirmationDialog");
		Assert.False(Shown("confirmationDialog(Clone)"));
		// The balance is below the 1600 price, so confirming swaps to the limited-coins dialog,
		// whose button opens the store menu.
		Assert.True(Shown("limitedCoinsDialog(Clone)"));
		Do("click limitedCoinsDialog(Clone) showStore");
		Assert.True(Shown("storeMenu(Clone)"));

		PlayerPrefs.SetInt(PELDERIXStore.Coins_PP_Name, 1800);
		Do("click storeMenu(Clone) hideStore", "click PELDERIXEconomyExample VehicleSelected 2", "click confirmationDialog(Clone) showConfirmationDialog");
		// Setting the balance to 1800 pays for vehicle 2 exactly, leaving 0 coins. Vehicle 2 is
		// saved as unlocked while vehicle 1 stays locked.
		Assert.Equal(0, Store.getCoins());
		Assert.Equal(1, PlayerPrefs.GetInt("vehicle2"));
		Assert.False(Shown("Vehicle2/Lock"));
		Assert.True(Shown("Vehicle1/Lock"));
	}

	[Fact]
	public void StoreKitPurchasesGoThroughBilling()
	{
		OpenEconomy();
		int coins = Store.getCoins();
		Do("click PELDERIXEconomyExample OpenStore", "click storeMenu(Clone) Buy coins5000");
		// Without the paid flag the store leaves the balance unchanged.
		Assert.Equal(coins, Store.getCoins());
		PELDERIXInAppPurchases.paidForTest = true;
		Do("click storeMenu(Clone) Buy coins5000", "click storeMenu(Clone) Buy unlockall");
		Assert.Equal(coins + 5000, Store.getCoins());
		Assert.Equal(1, PlayerPrefs.GetInt("unlockall"));
		// The unlock-all pack also stores the remove-ads flag.
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Store.restorePurchases();
		Assert.Contains("Billing: nothing to restore", Log);
	}

	[Fact]
	public void EconomyExampleOpensBoughtItemsAndUnlocksAll()
	{
		// A saved episode1 flag opens that episode's lock before the scene starts.
		PlayerPrefs.SetInt("episode1", 1);
		OpenEconomy();
		Do("click PELDERIXEconomyExample Play");
		Assert.False(Shown("Vehicle0/Lock"));
		Do("click PELDERIXEconomyExample VehicleSelected 0");
		Assert.True(Shown("EpisodeScreen") && !Shown("VehicleScreen"));
		Assert.False(Shown("Episode1/Lock"));
		Assert.True(Shown("Episode2/Lock"));
		Do("click PELDERIXEconomyExample EpisodeSelected 1");
		Assert.True(Shown("LevelScreen") && Shown("Level9/Lock"));
		PlayerPrefs.SetInt(PELDERIXStore.Coins_PP_Name, 4000);
		Do("click PELDERIXEconomyExample UnlockAllLevels", "click confirmationDialog(Clone) showConfirmationDialog");
		// Unlocking all levels costs 3556, leaving 4000 - 3556 = 444 coins and removing the
		// unlock-all button.
		Assert.Equal(4000 - 3556, Store.getCoins());
		Assert.False(Shown("Level9/Lock") || Shown("unlockAllLevels"));
		Do("click PELDERIXEconomyExample LevelSelected 9", "wait 0.1");
		// Selecting a level reloads the splash scene, which then moves on to the home screen.
		Assert.Equal(Constant.HomeScreen, Application.loadedLevelName);
		Assert.Contains("Scene loaded: Splash", Log);
	}

	[Fact]
	public void AdsExampleButtonsReachTheirServices()
	{
		Scenes.Start("AdsExample");
		// Each GUI button is pressed once. The expected log lines below show that every button
		// reached its service.
		foreach (string button in new[] { "Show Exit Ad", "Show Rewarded Ad", "Purchase Item", "Login Game Center", "Show Leaderboard", "Log Event", "Show Ad", "Hide Banner" })
			Do("gui " + button);
		foreach (string line in new[] { "Ad: banner shown", "Ad: exit ad", "Rewarded Video Ad Shown...", "Purchase Cancelled with SKU::com.pelderix.police.sniper.prison.gaurd.removeads",
			"SIgned in FAIL", "Leaderboard YOUR_LEADERBOARD_ID", "Analytics: MainMenu", "Ad: interstitial 3", "Hiding Banner." })
			Assert.Contains(line, Log);
	}

	[Fact]
	public void StoreEventsKeepWhatTheyAreGiven()
	{
		var items = new List<MarketItem> { new MarketItem() };
		var item = new PurchasableVirtualItem();
		var extra = new Dictionary<string, string> { ["k"] = "v" };
		var purchase = new MarketPurchaseEvent(item, "payload", extra);
		// The event objects hand back the same list, item and dictionary instances they were built
		// with, not copies.
		Assert.Same(items, new MarketItemsRefreshFinishedEvent(items).getMarketItems());
		Assert.Equal("no network", new MarketItemsRefreshFailedEvent("no network").ErrorMessage);
		Assert.Equal("payload", purchase.Payload);
		Assert.Same(item, purchase.PurchasableVirtualItem);
		Assert.Same(extra, purchase.ExtraInfo);
		Assert.IsAssignableFrom<SoomlaEvent>(new SoomlaStoreInitializedEvent());
	}
}
