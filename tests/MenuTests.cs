/*
 * Drives the game's menu scenes end to end through the GameTest helpers. Boot starts the game and
 * leaves the home screen loaded. Do plays scripted input: clicks on a named object's method, waits
 * in seconds, collisions, key presses. Shown, TextOf, Get and Find read scene state back, and Log
 * collects the messages the game's services write. PlayerPrefs, Coins and the static Constant
 * fields keep their values across a second Boot within one test. Tests therefore set them before
 * Boot to act as a returning player, or change them between two boots to see the menu react.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Splash, main menu, garage, episodes, levels, settings, coin store, loading.
public class MenuTests : GameTest
{
	[Fact]
	public void SplashStoresFirstLaunchProgressAndOpensTheMenu()
	{
		Boot();
		Assert.Equal(Constant.HomeScreen, Application.loadedLevelName);
		Assert.Contains("Movie played: Vital.mp4", Log);
		// A first launch seeds the first level of each of the three episodes and a starting
		// balance of 1000 coins.
		Assert.Equal(new[] { 1, 1, 1, 1000 }, new[] { PlayerPrefs.GetInt(Constant.level), PlayerPrefs.GetInt(Constant.E2level), PlayerPrefs.GetInt(Constant.E3level), Coins });
	}

	[Fact]
	public void SplashKeepsAReturningPlayersProgress()
	{
		// Progress and coins written before Boot stand in for a returning player whose saved
		// values must not be overwritten by the first-launch defaults.
		PlayerPrefs.SetInt(Constant.level, 7);
		Coins = 20;
		Boot();
		Assert.Equal(7, Constant.currentLevel);
		// With the saved level at 7, the splash is expected to report 2 as the unlock count.
		Assert.Equal(2, Constant.NumberOfLeveUnlock);
		Assert.Equal(20, Coins);
	}

	[Fact]
	public void MainMenuShowsCoinsMusicAndAds()
	{
		Boot();
		Assert.Equal("1000", TextOf("PlayerCoins"));
		Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
		Assert.True(Get<Button>("RemoveAds").interactable);
		Do("key Escape");
		Assert.Contains("Ad: exit ad", Log);

		// Music status true silences the menu music, and a stored RemoveAds flag disables the
		// button. The second Boot shows that both are read when the menu starts.
		Constant.SetMusicStatus(true);
		PlayerPrefs.SetInt("RemoveAds", 1);
		Boot();
		Assert.False(Get<AudioSource>("MenuMusic").isPlaying);
		Assert.False(Get<Button>("RemoveAds").interactable);
	}

	[Fact]
	public void IntroCarHandsTheCameraToTheMenuAfterItsFirstCrash()
	{
		Boot();
		var camera = Get<SmoothFollowMainMenu>("MainCamera");
		// The first crash only starts a delay. After 2.9 seconds the camera still follows the car,
		// and a second hit followed by another 0.2 seconds is what moves it to MenuView.
		Do("hit IntroCar AnotherCar", "wait 2.9");
		Assert.Equal("IntroCar", camera.target.name);
		Do("hit IntroCar AnotherCar", "wait 0.2");
		Assert.Equal("MenuView", camera.target.name);
		Assert.True(Get<Animator>("MenuAnimator").enabled);
		Assert.False(Get<RCC_AICarController>("IntroCar").enabled);
	}

	[Fact]
	public void ReturnVisitShowsTheMenuAtOnce()
	{
		// Isnext set before the home screen starts skips the intro drive, so the camera is on
		// MenuView and the garage is open within 0.1 seconds.
		Constant.Isnext = true;
		Scenes.Start(Constant.HomeScreen);
		Do("wait 0.1");
		Assert.Equal("MenuView", Get<SmoothFollowMainMenu>("MainCamera").target.name);
		Assert.True(Shown("CarSelectionScreen"));
	}

	[Fact]
	public void GarageBrowsesTheSixCars()
	{
		Boot();
		Do("click MainMenuScript Play");
		Assert.True(Shown("carStatistics"));
		Assert.Equal("500", TextOf("HealthPrice"));
		// The first car's health is 1000 of a maximum 1150, so the bar fills to about 0.870,
		// compared to three decimal places.
		Assert.Equal(1000f / 1150f, Get<Image>("HealthFiller").fillAmount, 3);
		Do("click MainMenuScript NextCarshowPressed 1");
		Assert.False(Shown("carStatistics"));
		Assert.Equal("2000", TextOf("CarPrice"));
		Assert.True(Shown("PreButton"));
		// Five next presses in all walk from car 1 to car 6, the last one, which hides the next
		// button. The shown car sits at the origin while car 1 has been moved down to y = -100.
		Do("click MainMenuScript NextCarshowPressed 1", "click MainMenuScript NextCarshowPressed 1", "click MainMenuScript NextCarshowPressed 1", "click MainMenuScript NextCarshowPressed 1");
		Assert.False(Shown("nextButton"));
		Assert.Equal(new Vector3(0, 0, 0).ToString(), Find("GraggeCar6").transform.localPosition.ToString());
		Assert.Equal(new Vector3(0, -100, 0).ToString(), Find("GraggeCar1").transform.localPosition.ToString());
		Do("click MainMenuScript PreviousCarshowPressed 1");
		Assert.True(Shown("nextButton"));
	}

	[Fact]
	public void BuyACarAfterTheConfirmDialog()
	{
		Boot();
		Coins = 5000;
		Do("click MainMenuScript Play", "click MainMenuScript NextCarshowPressed 1", "click MainMenuScript onUnlockCarPressed");
		Assert.Contains("2000", TextOf("UnlockCarPriceText"));
		Do("click MainMenuScript OnUnloackCarDialogPressed");
		// The second car costs 2000, so 5000 drops to 3000 and its locked flag clears only after
		// the confirm dialog is accepted.
		Assert.Equal(3000, Coins);
		Assert.Equal(0, VehicleManager.vehicleArray[1].isLoacked);
		Assert.True(Shown("carStatistics"));
		Assert.False(Shown("UnlcoCarDialog"));
	}

	[Fact]
	public void UpgradesCostCoinsUpToMax()
	{
		Boot();
		Coins = 10000;
		Do("click MainMenuScript Play", "click MainMenuScript AddEngine", "click MainMenuScript IncreaseEnginePressed",
			"click MainMenuScript AddBrakes", "click MainMenuScript IncreasebrakesPressed");
		// One upgrade each raises engine and brakes to these values. The engine price then rises
		// to 1000, showing that the first step cost 500.
		Assert.Equal(6000, VehicleManager.vehicleArray[0].Engine);
		Assert.Equal(5000, VehicleManager.vehicleArray[0].Brakes);
		Assert.Equal("1000", TextOf("EnginePrice"));
		for (int i = 0; i < 3; i++)
			Do("click MainMenuScript AddHealth", "click MainMenuScript IncreaseHealthPressed");
		// Engine 500 and brakes 500, then health steps of 500, 1000 and 1500, leave 10000 - 4000 =
		// 6000 coins. The third health step reaches the 1150 cap.
		Assert.Equal(10000 - 500 - 500 - 500 - 1000 - 1500, Coins);
		Assert.Equal(1150, VehicleManager.vehicleArray[0].Health);
		Assert.Equal("MAX", TextOf("HealthPrice"));
		// At the cap a further add shows a message in GoldText instead of opening the upgrade
		// dialog.
		Do("click MainMenuScript AddHealth");
		Assert.Equal("Already Have Max...!", TextOf("GoldText"));
		Assert.False(Shown("HealthfeaturDialog"));
	}

	[Fact]
	public void TooFewCoinsBuysNothing()
	{
		Boot();
		// 100 coins is below every price tried here, so each purchase below is refused and the
		// final checks confirm that level, coins and the car lock are untouched.
		Coins = 100;
		Do("click MainMenuScript Play", "click MainMenuScript AddHealth");
		Assert.Equal("NOT ENOUGH COINS...!", TextOf("GoldText"));
		Do("click MainMenuScript NextCarshowPressed 1", "click MainMenuScript onUnlockCarPressed");
		Assert.False(Shown("UnlcoCarDialog"));
		Do("click MainMenuScript OnNextPressed", "click MainMenuScript UnlockEpi2");
		Assert.True(Shown("EPI2Unlock"));
		// When episode 2 cannot be afforded, the lock stays visible and after 2 seconds the coin
		// store opens with GoldText cleared.
		Do("wait 2");
		Assert.True(Shown("InAppsScreen"));
		Assert.Equal("", TextOf("GoldText"));
		Do("click MainMenuScript OnInAppBackPressed", "click MainMenuScript OnEpisode1Click", "click Locked2 OnLockedPressed", "click MainMenuScript UnlockNextLevel");
		Assert.True(Shown("InAppsScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant.level));
		Assert.Equal(100, Coins);
		Assert.Equal(1, VehicleManager.vehicleArray[1].isLoacked);
	}

	[Fact]
	public void EpisodesUnlockByProgressOrCoins()
	{
		Boot();
		Coins = 4000;
		Do("click MainMenuScript Play", "click MainMenuScript OnNextPressed");
		Assert.True(Shown("EPI2Unlock") && Shown("EPI3Unlock"));
		Do("click MainMenuScript OnEpi3UnlockPressed");
		// Episode 3 costs 3000, leaving 4000 - 3000 = 1000 coins.
		Assert.Contains("3000", TextOf("UnlockLevelValueEpi3"));
		Do("click MainMenuScript UnlockEpi3");
		Assert.False(Shown("EPI3Unlock"));
		Assert.Equal(1000, Coins);

		// A saved level of 6 is enough progress to open episode 2 without coins, while episode 3
		// stays locked.
		PlayerPrefs.SetInt(Constant.level, 6);
		Boot();
		Do("click MainMenuScript Play", "click MainMenuScript OnNextPressed");
		Assert.False(Shown("EPI2Unlock"));
		Assert.True(Shown("EPI3Unlock"));
	}

	[Fact]
	public void LevelButtonGoesThroughLoadingToGameplay()
	{
		Boot();
		Do("click MainMenuScript Play", "click MainMenuScript OnNextPressed", "click MainMenuScript OnEpisode2Click");
		// Episode 2 shows the higher-numbered level buttons, such as Level15, and hides Level5.
		Assert.True(Shown("Level15") && !Shown("Level5"));
		Do("click Level7 OnPlayPressed");
		// A level button goes first to the loading scene. The gameplay scene follows within 0.1
		// seconds with the chosen level and episode mode stored in Constant and the back stack
		// emptied.
		Assert.Equal(Constant.LoadingScreen, Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal(Constant.GameplayScreen, Application.loadedLevelName);
		Assert.Equal(7, Constant.Selected_Level);
		Assert.True(Constant.IsMode2);
		Assert.Empty(BackStack.stack);
	}

	[Fact]
	public void LockedLevelPulsesAndUnlocksForCoins()
	{
		Boot();
		Do("click MainMenuScript Play", "click MainMenuScript OnNextPressed", "click MainMenuScript OnEpisode1Click", "wait 0.2");
		Assert.False(Shown("Locked1"));
		// After 0.2 seconds only the next lockable level, Locked2, is scaled above 1, while
		// Locked3 stays at scale 1 and ignores presses.
		Assert.True(Find("Locked2").transform.localScale.x > 1.01f);
		Assert.Equal(1f, Find("Locked3").transform.localScale.x);
		Do("click Locked3 OnLockedPressed");
		Assert.False(Shown("UnlockDialog"));
		Do("click Locked2 OnLockedPressed");
		Assert.Contains("500", TextOf("UnlockLevelValue"));
		Do("click MainMenuScript UnlockNextLevel");
		// Paying 500 of the starting 1000 coins raises the saved level to 2, so reopening episode
		// 1 hides Locked2 and leaves Locked3.
		Assert.Equal(2, PlayerPrefs.GetInt(Constant.level));
		Assert.Equal("500", TextOf("PlayerCoins"));
		Do("click MainMenuScript OnEpisode1Click");
		Assert.False(Shown("Locked2"));
		Assert.True(Shown("Locked3"));
	}

	[Fact]
	public void BackButtonWalksTheStackToThe3DMenu()
	{
		Boot();
		Do("click MainMenuScript Play", "click MainMenuScript OnNextPressed", "click MainMenuScript OnBackPressed");
		Assert.True(Shown("CarSelectionScreen") && !Shown("Episode"));
		Do("click MainMenuScript OnBackPressed");
		Assert.True(Shown("play") && Shown("IntroCar"));
		Assert.False(Shown("backButton") || Shown("CarSelectionScreen") || Shown("graggeCamera"));
		Assert.Equal("MenuView", Get<SmoothFollowMainMenu>("MainCamera").target.name);
		Assert.True(Get<Animator>("MenuAnimator").enabled);
		// Leaving the garage back to the 3D menu restores the intro car, the MenuView camera and
		// the menu animator, and logs an interstitial ad.
		Assert.Contains("Ad: interstitial 1", Log);
	}

	[Fact]
	public void SettingsSwitchSoundAndMusic()
	{
		Boot();
		Do("click MainMenuScript OnSettingPresssed");
		Assert.True(Shown("Setting") && Shown("SoundON") && Shown("MusicON"));
		Do("click MainMenuScript OnSoundPressed", "click MainMenuScript OnMusicPressed");
		Assert.True(Shown("SoundOff") && Shown("MusicOFF"));
		// The status getters return true while sound and music are switched off, which is why the
		// menu music stops here.
		Assert.True(Constant.GetSoundStatus() && Constant.GetMusicStatus());
		Assert.False(Get<AudioSource>("MenuMusic").isPlaying);
		var sound = Get<AudioSource>("SoundManager");
		// Clearing lastShot lets the test see whether closing the settings plays a click. It stays
		// null while sound is off and is Sound0 once sound is back on.
		sound.lastShot = null;
		Do("click MainMenuScript OnSettingBackPressed");
		Assert.Null(sound.lastShot);
		Do("click MainMenuScript OnSettingPresssed", "click MainMenuScript OnMusicPressed", "click MainMenuScript OnSoundPressed");
		Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
		Assert.False(Constant.GetSoundStatus() || Constant.GetMusicStatus());
		Do("click MainMenuScript OnSettingBackPressed");
		Assert.Equal("Sound0", sound.lastShot.name);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirPages()
	{
		Boot();
		Do("click MainMenuScript RateUsPressed");
		Assert.True(Shown("rateUs") && !Shown("play"));
		Do("click MainMenuScript RateUs");
		// Rate Us opens the store page for the package name and closes the dialog. Later closes it
		// without opening anything, and More Games opens its own URL.
		Assert.Contains("Open URL: market://details?id=" + Constant.Package_Name, Log);
		Assert.True(Shown("play") && !Shown("rateUs"));
		Do("click MainMenuScript RateUsPressed", "click MainMenuScript RateUsLater", "click MainMenuScript MoregamesPressed");
		Assert.True(Shown("play") && !Shown("rateUs"));
		Assert.Contains("Open URL: " + Constant.More_App_URL, Log);
	}

	[Fact]
	public void CoinStoreGrantsOnlyWhatBillingPaysFor()
	{
		Boot();
		// Without a paid billing result neither coins nor the unlock-all pack are granted.
		Do("click MainMenuScript OnInAppPressed", "click MainMenuScript buyItem coins35000", "click MainMenuScript buyItem unlockall");
		Assert.Equal(1000, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt(Constant.level));

		PELDERIXInAppPurchases.paidForTest = true;
		foreach (int pack in new[] { 2000, 5000, 15000, 25000, 35000 })
			Do("click MainMenuScript buyItem coins" + pack);
		// 1000 starting coins plus the packs 2000 + 5000 + 15000 + 25000 + 35000 gives 83000, and
		// the on-screen balance follows.
		Assert.Equal(83000, Coins);
		Assert.Equal("83000", TextOf("PlayerCoins"));
		Do("click MainMenuScript buyItem unlockall", "wait 0.1");
		// Unlock-all raises the saved level to 13 after a short wait. Remove-ads disables its
		// button, stores the flag and stops the exit ad on Escape.
		Assert.Equal(13, PlayerPrefs.GetInt(Constant.level));
		Do("click MainMenuScript buyItem removeads", "wait 0.1");
		Assert.False(Get<Button>("RemoveAds").interactable);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Do("key Escape");
		Assert.DoesNotContain("Ad: exit ad", Log);
	}

	[Fact]
	public void RewardedVideoInTheCoinStorePaysCoins()
	{
		Boot();
		Do("click MainMenuScript OnInAppPressed", "click MainMenuScript WatchVideoOnCoinStore");
		// The rewarded video adds 200, 300, 400 or 500 coins to the 1000 start.
		Assert.Contains(Coins - 1000, new[] { 200, 300, 400, 500 });
		Assert.Equal(Coins.ToString(), TextOf("PlayerCoins"));
	}

	[Fact]
	public void LoadingScreenLoadsTheNextSceneWhileTheBarDrains()
	{
		// CurrentScene tells the loading scene which scene to load next. Within 0.02 seconds the
		// bar has started draining and the home screen is already loaded.
		Constant.CurrentScene = Constant.HomeScreen;
		Scenes.Start(Constant.LoadingScreen);
		var bar = Get<Image>("LoadingFiller");
		Do("wait 0.02");
		Assert.True(bar.fillAmount < 1f);
		Assert.Equal(Constant.HomeScreen, Application.loadedLevelName);
	}
}
