/*
 * Drives the main menu, garage and episode screens of a Unity game, keeping coins, car unlocks,
 * upgrades and episode progress in PlayerPrefs and per-car data in VehicleManager.vehicleArray.
 * Screens are navigated through BackStack.stack: each forward step pushes the panel it shows, and
 * OnBackPressed pops the top, hides it and reactivates the new top. Spending is two-step: a check
 * method compares the price with the stored coins and opens a confirmation dialog, and a separate
 * confirm handler deducts the coins and applies the change. The class also receives in-app
 * purchase results through IGSSInAppPurchases and grants random coins when a rewarded video
 * completes. Start must run before any button handler, since it resolves the SoundManager object
 * they all use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour,IGSSInAppPurchases
{

    public GameObject EPI2Unlock;
    public GameObject EPI3Unlock;
    public GameObject MainMenu3D;
    public GameObject CarSelectionScreen;
    public GameObject graggeCamera;
    public GameObject InAppsScreen;
    public GameObject UnlockDialog;
    public GameObject UnlockDialogEpi2;
    public GameObject UnlockDialogEpi3;
    public Text UnlockLevelValue;
    public Text UnlockLevelValueEpi2;
    public Text UnlockLevelValueEpi3;

    public Transform unlockAllEpisode;
    public Transform unlockAllLevelEpisode01;
    public Transform unlockAllLevelEpisode02;
    public Transform unlockAllLevelEpisode03;
  
    public Image Episode1;
    public Image Episode2;
    public Image Episode3;
    public Image XpFiller;
    public Text PlayerLevel;
    public Text XpShowText;
    public Text Levelvalue;
    public Text PlayerCoins;
    int Playerlevel;
    private float currentXp;
   private float MaxXp;
    GameObject SoundManager;
    public GameObject Episode;
    public GameObject play;
    public GameObject LevelupDialog;
    public GameObject rateUs;
    public GameObject EpisodeLevel1;
    public GameObject EpisodeLevel2;
    public GameObject EpisodeLevel3;
    public GameObject backButton;
    public GameObject MenuMusic;
    public GameObject SettingUp;
    public GameObject SettingDown;
    public GameObject RemoveAds;
    public GameObject SettingBG;
    public GameObject SoundON;
    public GameObject SoundOff;
    public GameObject MusicON;
    public GameObject MusicOFF;
    public GameObject Setting;
public GameObject[] GraggeCars;
	/// <summary>
	/// Index shared by VehicleManager.vehicleArray and GraggeCars for the car currently shown in
	/// the garage; the next/previous handlers move it and toggle their buttons at 0 and 5.
	/// </summary>
	public int localCarIndex;
	public Image HealthFiller;
	public Image EngineFiller;
	public Image BrakesFiller;
	public Text HealthPrice;
	public Text EnginePrice;
	public Text Brakesprice;
	public GameObject HealthCOin;
	public GameObject EngineCOin;
	public GameObject BrakesCOin;
	public GameObject carStatistics;
	public GameObject UnlockPrice;
	public Text CarPrice;
	public GameObject nextButton;
	public GameObject PreButton;
	/// <summary>
	/// Cars are swapped by moving them rather than activating them: the car leaving view is moved
	/// to AwayPos and the selected one to GraggePos, both as local positions.
	/// </summary>
	public Vector3 AwayPos;
	public Vector3 GraggePos;
	/// <summary>
	/// Set by carSHowWithPosition (reached through Play); the next/previous handlers move it away
	/// before replacing it, so it must be assigned before either runs.
	/// </summary>
	GameObject currentGraggecar;
	public GameObject HealthfeaturDialog;
	public Text HealthfeaturText;
	public GameObject EnginefeaturDialog;
	public Text EnginefeaturText;
	public GameObject BrakesfeaturDialog;
	public Text BrakesfeaturText;
	public GameObject EnoughGold;
	public GameObject UnlcoCarDialog;
	public Text UnlockCarPriceText;
	public Text GoldText;
	/// <summary>
	/// Callback stored by ShowNextLevelUnlockDialog and invoked by UnlockNextLevel once the coins
	/// have been deducted, so the dialog must be shown before the unlock is confirmed.
	/// </summary>
	System.Action LevelUnlock;
    /// <summary>
    /// Subscribes to the static rewarded-video completion event while this object is enabled; coins
    /// are granted only while the subscription is active.
    /// </summary>
    void OnEnable()
    {

        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;

    }

    /// <summary>
    /// Unsubscribes on disable so the static event stops calling into this menu after it is
    /// disabled or its scene is unloaded.
    /// </summary>
    void OnDisable()
    {

        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;

    }
    /// <summary>
    /// Runs before Start and before any button handler, so OnNextPressed sees episode progress
    /// loaded from PlayerPrefs; PlayerPrefs.GetInt returns 0 for a key that was never saved.
    /// </summary>
    void Awake()
    {
        Constant.IsMode1 = false;
        Constant.IsMode2 = false;
        Constant.IsMode3 = false;

        Constant.currentLevel = PlayerPrefs.GetInt(Constant.level);
        Constant.E2currentLevel = PlayerPrefs.GetInt(Constant.E2level);
        Constant.E3currentLevel = PlayerPrefs.GetInt(Constant.E3level);
    }

	/// <summary>
	/// Shows the warning at once, then after two seconds opens the in-app store and clears the
	/// text.
	/// </summary>
	void NotEnoughCoinsText(){
		GoldText.text = "NOT ENOUGH COINS...!";
		StartCoroutine(hideNotEnoughCoinsText());
	}
	IEnumerator hideNotEnoughCoinsText(){
		yield return new WaitForSeconds (2);
		InAppsScreen.SetActive (true);
		GoldText.text = string.Empty;
	}

	/// <summary>
	/// An isLoacked value of 1 means the car is locked: the price panel replaces the stats panel,
	/// and the upgrade stats are only filled for unlocked cars.
	/// </summary>
	public void ShowDownHud(int id){
		if (VehicleManager.vehicleArray [id].isLoacked == 1) {
			UnlockPrice.SetActive (true);
			carStatistics.SetActive (false);
			CarPrice.text = VehicleManager.vehicleArray[id].Price.ToString();
		} else {
			UnlockPrice.SetActive (false);
			carStatistics.SetActive (true);
			ShowStaticticeCar (id);
		}

	}

	/// <summary>
	/// Each bar is stat divided by its maximum, cast to float so the ratio is not cut to 0 by
	/// integer division; for example Health 50 with MaxHealth 200 fills 0.25.
	/// </summary>
	public void ShowStaticticeCar(int id){
		HealthFiller.fillAmount = (float)VehicleManager.vehicleArray [id].Health / (float)VehicleManager.vehicleArray [id].MaxHealth;
		EngineFiller.fillAmount = (float)VehicleManager.vehicleArray [id].Engine / (float)VehicleManager.vehicleArray [id].MaxEngine;
		BrakesFiller.fillAmount = (float)VehicleManager.vehicleArray [id].Brakes / (float)VehicleManager.vehicleArray [id].MaxBrakes;
		// An upgrade level of 3 or more shows MAX and hides the coin icon; below that, the level
		// indexes the price array, so level 0 shows the first price and level 2 the third.
		if(VehicleManager.vehicleArray[id].healthTotalUpgradeLevel>=3){
			HealthPrice.text = "MAX";
			HealthCOin.SetActive (false);
		}else{
			HealthPrice.text = VehicleManager.vehicleArray [id].HealthUpgradeParice[VehicleManager.vehicleArray[id].healthTotalUpgradeLevel].ToString();
			HealthCOin.SetActive (true);
		}
		if(VehicleManager.vehicleArray[id].engineTotalUpgradeLevel>=3){
			EnginePrice.text = "MAX";
			EngineCOin.SetActive (false);
		}else{
			EnginePrice.text = VehicleManager.vehicleArray [id].EngineUpgradePrice[VehicleManager.vehicleArray[id].engineTotalUpgradeLevel].ToString();
			EngineCOin.SetActive (true);
		}
		if(VehicleManager.vehicleArray[id].brakeTotalUpgradeLevel>=3){
			Brakesprice.text = "MAX";
			BrakesCOin.SetActive (false);
		}else{
			Brakesprice.text = VehicleManager.vehicleArray [id].BrakesUpgradePrice[VehicleManager.vehicleArray[id].brakeTotalUpgradeLevel].ToString();
			BrakesCOin.SetActive (true);
		}
	}

	/// <summary>
	/// Only checks and asks: the coins are compared with the price at the current upgrade level and
	/// the confirmation dialog opens, while the deduction happens later in IncreaseHealthPressed.
	/// </summary>
	public void AddHealth(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		if (VehicleManager.vehicleArray [localCarIndex].Health < VehicleManager.vehicleArray [localCarIndex].MaxHealth) {
            if (VehicleManager.vehicleArray [localCarIndex].HealthUpgradeParice [VehicleManager.vehicleArray [localCarIndex].healthTotalUpgradeLevel] <= PlayerPrefs.GetInt (Constant.PlayerCoins)) {
				showHealthDialog(VehicleManager.vehicleArray[localCarIndex].HealthUpgradeParice[VehicleManager.vehicleArray[localCarIndex].healthTotalUpgradeLevel]);
			} else {
				NotEnoughCoinsText ();
			}
		} else {
			GoldText.text = "Already Have Max...!";
			StartCoroutine (hideAlreadyMaxText ());
		}
	}
	IEnumerator hideAlreadyMaxText(){
		yield return new WaitForSeconds (2);
		GoldText.text = string.Empty;
	}
	IEnumerator HideGoldText(){
		yield return new WaitForSeconds (2);
		EnoughGold.SetActive (false);
	}
	void showHealthDialog(int price){
		HealthfeaturDialog.SetActive (true);
		HealthfeaturText.text="Are You Want To Upgrade for "+price+" Coins?";
	
	
	}
	/// <summary>
	/// The coins are charged first, while the price index still points at the level shown in the
	/// dialog; the VehicleManager calls that follow may change that level, after which the stats
	/// are redrawn and the dialogs closed.
	/// </summary>
	public void IncreaseHealthPressed(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		SoundManager.GetComponent<SoundManager> ().PlaySound (43);
		PlayerPrefs.SetInt(Constant.PlayerCoins,PlayerPrefs.GetInt(Constant.PlayerCoins)-VehicleManager.vehicleArray[localCarIndex].HealthUpgradeParice[VehicleManager.vehicleArray[localCarIndex].healthTotalUpgradeLevel]);
		UpdateCoins ();
		VehicleManager.Healthupgrade(50,localCarIndex);
		VehicleManager.healthTotalUpgradeLevel (1,localCarIndex);
		ShowStaticticeCar (localCarIndex);
		CloseDialog ();

	}

	/// <summary>
	/// Closes all four confirmation dialogs at once, so any confirm or cancel button can share this
	/// handler.
	/// </summary>
	public void CloseDialog(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		HealthfeaturDialog.SetActive (false);
		EnginefeaturDialog.SetActive (false);
		BrakesfeaturDialog.SetActive (false);
		UnlcoCarDialog.SetActive (false);
	}
	/// <summary>
	/// Same check-then-confirm flow as AddHealth, using the engine stat and its price array.
	/// </summary>
	public void AddEngine(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		if(VehicleManager.vehicleArray[localCarIndex].Engine < VehicleManager.vehicleArray[localCarIndex].MaxEngine){
			if (VehicleManager.vehicleArray [localCarIndex].EngineUpgradePrice [VehicleManager.vehicleArray [localCarIndex].engineTotalUpgradeLevel] <= PlayerPrefs.GetInt (Constant.PlayerCoins)) {
				showEngineDialog(VehicleManager.vehicleArray[localCarIndex].EngineUpgradePrice[VehicleManager.vehicleArray[localCarIndex].engineTotalUpgradeLevel]);
			} else {
				NotEnoughCoinsText ();
			}
		}else{
			GoldText.text = "Already Have Max...!";
			StartCoroutine (hideAlreadyMaxText ());
		}
	}
	void showEngineDialog(int price){
		EnginefeaturDialog.SetActive (true);
		EnginefeaturText.text="Are You Want To Upgrade for "+price+" Coins?";
	}
	/// <summary>
	/// Charges the engine price at the current level before the VehicleManager upgrade calls run,
	/// then refreshes the stats so the next price or MAX is shown.
	/// </summary>
	public void IncreaseEnginePressed(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		SoundManager.GetComponent<SoundManager> ().PlaySound (43);
		PlayerPrefs.SetInt(Constant.PlayerCoins,PlayerPrefs.GetInt(Constant.PlayerCoins)-VehicleManager.vehicleArray[localCarIndex].EngineUpgradePrice[VehicleManager.vehicleArray[localCarIndex].engineTotalUpgradeLevel]);
		UpdateCoins ();
		VehicleManager.EngineUpgrade(2000,localCarIndex);
		VehicleManager.EngineUpgradeLevel (1,localCarIndex);
		ShowStaticticeCar (localCarIndex);
		CloseDialog ();
	}

	/// <summary>
	/// Same check-then-confirm flow as AddHealth, using the brakes stat and its price array.
	/// </summary>
	public void AddBrakes(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		if(VehicleManager.vehicleArray[localCarIndex].Brakes < VehicleManager.vehicleArray[localCarIndex].MaxBrakes){
			if (VehicleManager.vehicleArray [localCarIndex].BrakesUpgradePrice [VehicleManager.vehicleArray [localCarIndex].brakeTotalUpgradeLevel] <= PlayerPrefs.GetInt (Constant.PlayerCoins)) {
				showBrakesDialog(VehicleManager.vehicleArray[localCarIndex].BrakesUpgradePrice[VehicleManager.vehicleArray[localCarIndex].brakeTotalUpgradeLevel]);
			} else {
				NotEnoughCoinsText ();
			}
		}else{
			GoldText.text = "Already Have Max...!";
			StartCoroutine (hideAlreadyMaxText ());
		}
	}
	void showBrakesDialog(int price){
		BrakesfeaturDialog.SetActive (true);
		BrakesfeaturText.text="Are You Want To Upgrade for "+price+" Coins?";
	}
	/// <summary>
	/// Charges the brakes price at the current level before the VehicleManager upgrade calls run,
	/// then refreshes the stats display.
	/// </summary>
	public void IncreasebrakesPressed(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		SoundManager.GetComponent<SoundManager> ().PlaySound (43);
		PlayerPrefs.SetInt(Constant.PlayerCoins,PlayerPrefs.GetInt(Constant.PlayerCoins)-VehicleManager.vehicleArray[localCarIndex].BrakesUpgradePrice[VehicleManager.vehicleArray[localCarIndex].brakeTotalUpgradeLevel]);
		UpdateCoins ();
		VehicleManager.BrakeUpgrade(2000,localCarIndex);
		VehicleManager.brakeTotalUpgradeLevel (1,localCarIndex);
		ShowStaticticeCar (localCarIndex);
		CloseDialog ();
	}
	/// <summary>
	/// Opens the unlock confirmation only when the stored coins cover the car's price; otherwise
	/// the not-enough-coins message leads to the store.
	/// </summary>
	public void onUnlockCarPressed(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		if (VehicleManager.vehicleArray [localCarIndex].Price <= PlayerPrefs.GetInt (Constant.PlayerCoins)) {
			UnlcoCarDialog.SetActive (true);
			UnlockCarPriceText.text = "Are Your Sure Want To Unlock This Vehicle Across "+VehicleManager.vehicleArray[localCarIndex].Price+" Coins";
		} else {
			NotEnoughCoinsText ();
		}
	}
	/// <summary>
	/// ShowDownHud runs after VehicleManager.Unlockcar so the panel reflects the car's new lock
	/// state; the price deducted is read from the same vehicle entry.
	/// </summary>
	public void OnUnloackCarDialogPressed(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		SoundManager.GetComponent<SoundManager> ().PlaySound (43);
		VehicleManager.Unlockcar (0,localCarIndex);
		ShowDownHud (localCarIndex);
		PlayerPrefs.SetInt(Constant.PlayerCoins,PlayerPrefs.GetInt(Constant.PlayerCoins)-VehicleManager.vehicleArray[localCarIndex].Price);
		UpdateCoins ();
		CloseDialog ();
	}
	/// <summary>
	/// The guard returns only when the index is already above 5; when an increment reaches 5 the
	/// next button is hidden, so presses stop there, for example 4 to 5 hides it.
	/// </summary>
	public void NextCarshowPressed(int Count){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		if (localCarIndex > 5) {
			return;
		} else {
			localCarIndex++;
			ShowDownHud (localCarIndex);
			currentGraggecar.transform.localPosition=AwayPos;
			currentGraggecar = GraggeCars [localCarIndex];
			currentGraggecar.transform.localPosition=GraggePos;
		// Hides the next button once the last reachable car is shown, while the previous button is
		// always re-enabled after a forward step.
		if(localCarIndex>=5){
			nextButton.SetActive(false);
		}
			PreButton.SetActive (true);
		}
	}
		
	/// <summary>
	/// Mirror of NextCarshowPressed: it stops at index 0, and stepping down to 0 hides the previous
	/// button and re-enables next.
	/// </summary>
	public void PreviousCarshowPressed(int Count){
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
		if (localCarIndex <= 0) {
			return;
		} else {
			localCarIndex--;	
			ShowDownHud (localCarIndex);
			currentGraggecar.transform.localPosition=AwayPos;
			currentGraggecar = GraggeCars [localCarIndex];
			currentGraggecar.transform.localPosition = GraggePos;
        if (localCarIndex <= 0) {
            PreButton.SetActive(false);
        }
			nextButton.SetActive (true);
		}
	}

	/// <summary>
	/// Places the car at localCarIndex in the garage without moving any other car away, and sets
	/// currentGraggecar, which the next/previous handlers need.
	/// </summary>
	public void carSHowWithPosition(){
		ShowDownHud (localCarIndex);
		currentGraggecar = GraggeCars [localCarIndex];
		currentGraggecar.transform.localPosition=GraggePos;
	}

	// Use this for initialization
	void Start()
    {
        // Every handler that plays a sound goes through this tagged object, so a scene without an
        // object tagged Sound makes those handlers fail.
        SoundManager = GameObject.FindGameObjectWithTag("Sound");

        ConsoliPELDERIXUtills.logScreen("Main Menu");
        UpdateCoins();

		
		
         // A music status of false means music is on, matching OnMusicPressed, which sets true
         // when it turns music off.
         if (!Constant.GetMusicStatus())
        {
			MenuMusic.GetComponent<AudioSource>().Play ();
		} else {
			MenuMusic.GetComponent<AudioSource>().Stop();
		}

		// The play panel is always pushed first, so it sits at the bottom of the back stack; when
		// Isnext is set the menu goes straight to car selection, and clearing the flag makes that
		// happen only once.
		if (Constant.Isnext) {
         
            Constant.Isnext = false;
            BackStack.stack.Push (play);
            Play();
        } else {
			BackStack.stack.Push (play);
		}


		// The remainder by 5 gives the position inside a group of five levels, for example stored
		// level 7 gives NumberOfLeveUnlock 2.
		if (PlayerPrefs.GetInt (Constant.level) > 1)
        {
            Constant.currentLevel = PlayerPrefs.GetInt(Constant.level);
            Constant.NumberOfLeveUnlock = PlayerPrefs.GetInt(Constant.level) % 5;

        }

        // A stored RemoveAds value of 1 disables the button, so the purchase cannot be started
        // again.
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
            RemoveAds.GetComponent<Button>().interactable = false;

    }

    private void UpdateCoins()
    {
        PlayerCoins.text = PlayerPrefs.GetInt(Constant.PlayerCoins).ToString();
    }
    void showAds()
    {
        ConsoliPELDERIXUtills.showBanner();
    }

    void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Resets current XP and raises the threshold by 150, for example 300 to 450, before redrawing
    /// the level and XP display.
    /// </summary>
    void LevelUp()
    {
        Constant.CurrentXP = 0;
        Constant.MaxXp += 150;
        Levelvalue.text = Constant.Playerlevel.ToString();
        UpdatHud();
    }
    void  UpdatHud()
    {

        PlayerLevel.text = Constant.Playerlevel.ToString();
        XpShowText.text = Constant.CurrentXP.ToString() + " / " + Constant.MaxXp.ToString();
        FillerXP(XpFiller, Constant.CurrentXP, Constant.MaxXp);

    }
    /// <summary>
    /// The fill is a plain float ratio, for example 75 of 300 gives 0.25; a maximum of 0 gives a
    /// non-finite fill value.
    /// </summary>
    void FillerXP(Image Filler, float currentvalue, float Maxvalue)
    {
        Filler.fillAmount = (currentvalue / Maxvalue);

    }

    // Update is called once per frame
    void Update()
    {
        // Escape is the key Unity reports for the Android back button, so the hardware back button
        // shows the exit ad instead of navigating.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ConsoliPELDERIXUtills.showExitAd();
        }
    }

    /// <summary>
    /// Pushes the car selection panel so back returns to the play panel, places the current car,
    /// and swaps the 3D menu for the garage camera.
    /// </summary>
    public  void Play()
    {

		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        backButton.SetActive(true);
        BackStack.stack.Push(CarSelectionScreen);
		carSHowWithPosition ();
        play.SetActive(false);
        CarSelectionScreen.SetActive(true);
        MainMenu3D.SetActive(false);
        graggeCamera.SetActive(true);
    }

    /// <summary>
    /// Pushes the episode panel before showing it so back returns to car selection, then hides lock
    /// overlays based on progress already loaded in Awake.
    /// </summary>
    public void OnNextPressed()
    {

		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        BackStack.stack.Push(Episode);
        CarSelectionScreen.SetActive(false);

        Episode.SetActive(true);

        // Episode 2 counts as reached when it has any progress above 1 or episode 1 is past level
        // 5, for example currentLevel 6.
        if ((Constant.E2currentLevel > 1) || (Constant.currentLevel > 5))
        {
            EPI2Unlock.SetActive(false);

        }

        // Episode 3 opens the same way: its own progress above 1 or episode 2 past level 10.
        if ((Constant.E3currentLevel > 1) || (Constant.E2currentLevel > 10))
        {

            EPI3Unlock.SetActive(false);

        }
    }

    /// <summary>
    /// Only shows the dialog and price; the coins are checked and charged in UnlockEpi2.
    /// </summary>
    public void OnEpi2UnlockPressed()
    {

        UnlockDialogEpi2.SetActive(true);
        UnlockLevelValueEpi2.text = "Do You Want to Unlock This Episode Across " + Constant.NextEpisode2UnlockValue.ToString();
    }

    /// <summary>
    /// The stored episode-2 level is rewritten with the value already in memory, so the visible
    /// unlock is the hidden overlay, paid for with NextEpisode2UnlockValue coins.
    /// </summary>
    public void UnlockEpi2()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        UnlockDialogEpi2.SetActive(false);

        if (Constant.NextEpisode2UnlockValue <= PlayerPrefs.GetInt(Constant.PlayerCoins))
        {
            EPI2Unlock.SetActive(false);

            PlayerPrefs.SetInt(Constant.E2level, Constant.E2currentLevel);
            Constant.E2currentLevel = PlayerPrefs.GetInt(Constant.E2level);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) - Constant.NextEpisode2UnlockValue);
            UpdateCoins();
        }
        else
        {
			NotEnoughCoinsText ();
        }
    }

    /// <summary>
    /// Shows the same price value as the episode 2 dialog; UnlockEpi3 charges that same value.
    /// </summary>
    public void OnEpi3UnlockPressed()
    {
        UnlockDialogEpi3.SetActive(true);
        UnlockLevelValueEpi3.text = "Do You Want to Unlock This Episode Across " + Constant.NextEpisode2UnlockValue.ToString();
    }

    /// <summary>
    /// Same flow as UnlockEpi2 for episode 3: check coins, hide the overlay, re-save the stored
    /// level and deduct the price, or else show the not-enough-coins message.
    /// </summary>
    public void UnlockEpi3()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        UnlockDialogEpi3.SetActive(false);

        if (Constant.NextEpisode2UnlockValue <= PlayerPrefs.GetInt(Constant.PlayerCoins))
        {
            EPI3Unlock.SetActive(false);

            PlayerPrefs.SetInt(Constant.E3level, Constant.E3currentLevel);
            Constant.E3currentLevel = PlayerPrefs.GetInt(Constant.E3level);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) - Constant.NextEpisode2UnlockValue);
            UpdateCoins();
        }
        else
        {
			NotEnoughCoinsText ();
        }
    }

    public void CloseLevelUpDialog()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        LevelupDialog.SetActive(false);
    }


    /// <summary>
    /// Each episode handler pushes its level panel before swapping it in, so OnBackPressed returns
    /// to the episode list.
    /// </summary>
    public void OnEpisode1Click()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        BackStack.stack.Push(EpisodeLevel1);
        Episode.SetActive(false);
        EpisodeLevel1.SetActive(true);
    }
    public void OnEpisode2Click()
    {

        BackStack.stack.Push(EpisodeLevel2);
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        Episode.SetActive(false);
        EpisodeLevel2.SetActive(true);

    }
    public void OnEpisode3Click()
    {

        BackStack.stack.Push(EpisodeLevel3);
        Episode.SetActive(false);
        EpisodeLevel3.SetActive(true);
    }

    /// <summary>
    /// Clears the back stack because its panels belong to this scene, resets the per-level coins,
    /// and records the gameplay screen in Constant.CurrentScene before loading the loading screen.
    /// </summary>
    public void loadGameplayScene()
    {
		BackStack.stack.Clear ();
        Constant.Isnext = false;
        Constant.LevelBaseCoins = 0;
        Constant.CurrentScene = Constant.GameplayScreen;

        Application.LoadLevel(Constant.LoadingScreen);


    }

    /// <summary>
    /// Pops and hides the top panel, then reactivates whatever is now on top; for example with
    /// play, car selection and episode stacked, the episode list is hidden and car selection shown.
    /// </summary>
    public void OnBackPressed()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        var removedGameObject = BackStack.stack.Pop();
        // One entry left means only the play panel remains, so the garage is closed, the 3D menu
        // restored and an ad shown before the play panel is reactivated below.
        if (BackStack.stack.Count == 1)
        {

            backButton.SetActive(false);
            CarSelectionScreen.SetActive(false);
            MainMenu3D.SetActive(true);
            graggeCamera.SetActive(false);
            MainMenu3D.GetComponent<CutSceneController>().ShowMainMenu3D();
            showAdsOnSomeEvent();
        }
        removedGameObject.SetActive(false);
        BackStack.stack.Peek().SetActive(true);


    }

    /// <summary>
    /// A sound status of true means sound is off; each press flips the stored value and swaps the
    /// ON and OFF icons to match.
    /// </summary>
    public void OnSoundPressed()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        if (!Constant.GetSoundStatus())
        {
            ConsoliPELDERIXUtills.logScreen("Setting:Sounds:OFF");
            SoundOff.SetActive(true);
            SoundON.SetActive(false);
            Constant.SetSoundStatus(true);
			SoundManager.GetComponent<SoundManager>().PlaySound (11);
			SoundManager.GetComponent<SoundManager>().PlaySound (37);
        }
        else
        {
            ConsoliPELDERIXUtills.logScreen("Setting:Sounds:ON");
            SoundOff.SetActive(false);
            SoundON.SetActive(true);
            Constant.SetSoundStatus(false);
        }
    }

    /// <summary>
    /// Flips the music setting and starts or stops the menu music at once, using the same
    /// true-means-off convention Start reads.
    /// </summary>
    public void OnMusicPressed()
    {

        if (!Constant.GetMusicStatus())
        {
            ConsoliPELDERIXUtills.logScreen("Setting:Music:OFF");
            MusicOFF.SetActive(true);
            MusicON.SetActive(false);
            Constant.SetMusicStatus(true);
            MenuMusic.GetComponent<AudioSource>().Stop();
        }
        else
        {
            ConsoliPELDERIXUtills.logScreen("Setting:Music:ON");
            MusicOFF.SetActive(false);
            MusicON.SetActive(true);
            Constant.SetMusicStatus(false);
            MenuMusic.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Hides the prompt, brings back the play panel and opens the store page built from the package
    /// name.
    /// </summary>
    public void RateUs()
    {
        ConsoliPELDERIXUtills.logScreen("Rate US MENU:YES");
        rateUs.SetActive(false);
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        play.SetActive(true);
        Application.OpenURL("market://details?id="+Constant.Package_Name);
       
    }

    public void RateUsLater()
    {
        Debug.Log("InApp: PurchaseSuccessful was called");
        ConsoliPELDERIXUtills.logScreen("Rate US MENU:NO");
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        play.SetActive(true);
        rateUs.SetActive(false);
    }

    public void OnRateUSButtonPressed()
    {
        rateUs.SetActive(true);
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
    }

    public void OnSettingUpPressed()
    {

		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        SettingBG.SetActive(true);
        SettingUp.SetActive(false);
        SettingDown.SetActive(true);

    }

    public void OnSettingDownPressed()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        SettingBG.SetActive(false);
        SettingUp.SetActive(true);
        SettingDown.SetActive(false);

    }
    public void OnRemoveAdsPressed()
    {
        ConsoliPELDERIXUtills.logScreen("Remove Ads Selected");
    }
    /// <summary>
    /// Syncs both icon pairs with the stored statuses before opening the panel, since the icons are
    /// not updated while settings are closed.
    /// </summary>
    public void OnSettingPresssed()
    {
        ConsoliPELDERIXUtills.logScreen("Setting:Sounds/Music");
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        Setting.SetActive(true);
        if (!Constant.GetSoundStatus())
        {
            SoundOff.SetActive(false);
            SoundON.SetActive(true);

        }
        else
        {
            SoundOff.SetActive(true);
            SoundON.SetActive(false);
        }
        if (!Constant.GetMusicStatus())
        {

            MusicOFF.SetActive(false);
            MusicON.SetActive(true);
        }
        else
        {
            MusicOFF.SetActive(true);
            MusicON.SetActive(false);
        }

        OnSettingUpPressed();
    }

    /// <summary>
    /// Replaces the play panel with the rate prompt; RateUs and RateUsLater restore the play panel.
    /// </summary>
    public void RateUsPressed()
    {
        ConsoliPELDERIXUtills.logScreen("Rate US Button");
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        rateUs.SetActive(true);
        play.SetActive(false);
        OnSettingUpPressed();
    }

    public void MoregamesPressed()
    {
        ConsoliPELDERIXUtills.logScreen("More Games");
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        Application.OpenURL(Constant.More_App_URL);
    }

    public void OnSettingBackPressed()
    {
        ConsoliPELDERIXUtills.logScreen("Setting Close");
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        Setting.SetActive(false);
    }

    void showAdsOnSomeEvent()
    {
            ConsoliPELDERIXUtills.showAd(1);
            Debug.Log("ShowAd(1)");
    }
    /// <summary>
    /// Shows the dialog, pops the current screen through OnBackPressed, then stores the callback
    /// that UnlockNextLevel will run.
    /// </summary>
    public void ShowNextLevelUnlockDialog(System.Action UnlockLevel)
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        UnlockDialog.SetActive(true);
        UnlockLevelValue.text = "Do You Want to Unlock This Level Across "+Constant.NextLevelUnlockValue;
		OnBackPressed ();
        LevelUnlock = UnlockLevel;
    }
    public void CLoseUnlockDialog()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        UnlockDialog.SetActive(false);
        UnlockDialogEpi2.SetActive(false);
        UnlockDialogEpi3.SetActive(false);
    }
    public void OnInAppBackPressed()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        InAppsScreen.SetActive(false);
        
    }
    public void OnInAppPressed()
    {
       SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        InAppsScreen.SetActive(true);
        
    }
    /// <summary>
    /// On enough coins the price is deducted before the stored callback runs and IsNeXtLevelUnlock
    /// is set; otherwise the in-app store opens directly.
    /// </summary>
    public void UnlockNextLevel()
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        UnlockDialog.SetActive(false);

        if (Constant.NextLevelUnlockValue <= PlayerPrefs.GetInt(Constant.PlayerCoins))
        {
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) - Constant.NextLevelUnlockValue);
           LevelUnlock(); 
        Constant.IsNeXtLevelUnlock = true;
            UpdateCoins();
        }
        else
        {
            InAppsScreen.SetActive(true);
        }
    }
    /// <summary>
    /// The store ID is the package name, a dot and the item ID; passing this object lets
    /// PurchaseSuccessful or PurchaseCanceled receive the result.
    /// </summary>
    public void buyItem(string inappID)
    {
		SoundManager.GetComponent<SoundManager> ().PlaySound (0);
        ConsoliPELDERIXUtills.logScreen("InApp:Selected:" + inappID);
        PELDERIXInAppPurchases.PurchaseItem(Constant.Package_Name + "." + inappID,this);
    }

    /// <summary>
    /// The SKU is compared with each full store ID in turn; an SKU matching none of them changes
    /// nothing.
    /// </summary>
    public void PurchaseSuccessful(string sku)
    {
        Debug.Log("InApp: PurchaseSuccessful was called");
        // Ads removal disables the button and then reloads the home screen, so Start reads the
        // saved RemoveAds flag on the new scene.
        if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package11))
        {
            ConsoliPELDERIXUtills.removeAds();
            ConsoliPELDERIXUtills.logScreen("InApp: Ads Removed successfully:");
            Debug.Log("InApp: Ads Removed successfully");

            RemoveAds.GetComponent<Button>().interactable = false;
           
            Application.LoadLevel(Constant.HomeScreen);
            

        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package07))
        {
			unlockAllEpisode.gameObject.SetActive (false);

            // Stores level 13 and saves before clearing the back stack and reloading the home
            // screen, so Awake and Start read the new progress.
            PlayerPrefs.SetInt(Constant.level, 13);
            PlayerPrefs.Save();

            BackStack.stack.Clear();
            ConsoliPELDERIXUtills.logScreen("InApp:Unlock All Levels successfully");
            Debug.Log("InApp: Unlock All Levels successfully");
           
            Application.LoadLevel(Constant.HomeScreen);
        }
        else if (sku == Constant.Package_Name + "." + Constant.InApp_Package01)
        {

            // Each coin pack adds a fixed amount to the stored coins, here 2000, and saves at once
            // so the purchase survives a crash or quit.
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 2000);
            PlayerPrefs.Save();
            UpdateCoins();
            ConsoliPELDERIXUtills.logScreen("InApp:Unlock " + sku + " :Successed");
            Debug.Log("InApp:Unlock " + sku + " :Successed");
        }
        else if (sku == Constant.Package_Name + "." + Constant.InApp_Package02)
        {

            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 5000);
            PlayerPrefs.Save();
            UpdateCoins();
            ConsoliPELDERIXUtills.logScreen("InApp:Unlock " + sku + " :Successed");
            Debug.Log("InApp:Unlock " + sku + " :Successed");
        }
        else if (sku == Constant.Package_Name + "." + Constant.InApp_Package03)
        {

            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 15000);
            PlayerPrefs.Save();
            UpdateCoins();
            ConsoliPELDERIXUtills.logScreen("InApp:Unlock " + sku + " :Successed");
            Debug.Log("InApp:Unlock " + sku + " :Successed");
        }
        else if (sku == Constant.Package_Name + "." + Constant.InApp_Package04)
        {

            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 25000);
            PlayerPrefs.Save();
            UpdateCoins();
            ConsoliPELDERIXUtills.logScreen("InApp:Unlock " + sku + " :Successed");
            Debug.Log("InApp:Unlock " + sku + " :Successed");
        }
        else if (sku == Constant.Package_Name + "." + Constant.InApp_Package05)
        {

            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 35000);
            PlayerPrefs.Save();
            UpdateCoins();
            ConsoliPELDERIXUtills.logScreen("InApp:Unlock " + sku + " :Successed");
            Debug.Log("InApp:Unlock " + sku + " :Successed");
        }
        
    }

    /// <summary>
    /// Adds the amount to the stored coins and saves immediately; the on-screen total is refreshed
    /// separately by UpdateCoins.
    /// </summary>
    void SaveCoins(int coins)
    {
        PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + coins);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A cancelled purchase leaves coins and unlocks unchanged.
    /// </summary>
    public void PurchaseCanceled(string sku)
    {
    }

    public void onRewardedVideoCompleted()
    {
        // The integer Range returns 0 to 9999, and the remainder by 4 gives 0 to 3, so the reward
        // is 200, 300, 400 or 500 with nearly equal odds; for example a draw of 5 gives 1 and 300
        // coins.
        switch (UnityEngine.Random.Range(0, 10000) % 4)
        {

            case 0:
                SaveCoins(200);
                break;
            case 1:
                SaveCoins(300);
                break;
            case 2:
                SaveCoins(400);
                break;
            case 3:
                SaveCoins(500);
                break;
            default:
                SaveCoins(200);
                break;
        }
        UpdateCoins();
    }

    /// <summary>
    /// Starts the video only; the coins arrive through onRewardedVideoCompleted, which is
    /// subscribed only while this object is enabled.
    /// </summary>
    public void WatchVideoOnCoinStore()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();
    }
}
