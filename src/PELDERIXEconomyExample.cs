/*
 * Menu example that tracks which vehicles, episodes and levels are unlocked and buys locked ones
 * with coins through the PELDERIXStore singleton. Each status array mirrors PlayerPrefs flags,
 * which the check methods reload whenever a screen opens. Picking a locked item records its index
 * and opens the store's confirmation dialog. The store then calls BuyItemSuccess, which writes the
 * flags and refreshes the screen and the coin text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PELDERIXEconomyExample : MonoBehaviour,IGSSStore
{
	public Text coinsTxt;
	public GameObject Vehicles;
	public GameObject Levels;
	public GameObject Episodes;

	/// <summary>
	/// Index 0 is always unlocked and never stored. Indexes from 1 up mirror PlayerPrefs, so each
	/// length must exceed the store's matching Total_Locked constant (5 &gt; 4, 3 &gt; 2, 10 &gt;
	/// 9).
	/// </summary>
	public bool[] vehicleStatus;
	public bool[] episodeStatus;
	public bool[] levelsStatus;

	/// <summary>
	/// The index of the last pick, set even when that item is locked, so the purchase callback
	/// knows which item to unlock.
	/// </summary>
	public int currentVehicles;
	public int currentEpisode;
	public int currentLevel;

	public GameObject unlockAllLevels;
	public GameObject unlockAllEpisodes;
	public GameObject unlockAllVehicles;


	void Start () {
		
		//Status Arrays, first element is purchased by default that's why it is true by default
		//In your game, mark every vehicle, episode or levels that can be purchased by default as TRUE.
		vehicleStatus	= new bool[5]; vehicleStatus[0]	=	true;
		episodeStatus	= new bool[3]; episodeStatus[0]	=	true;
		levelsStatus	= new bool[10];levelsStatus[0]	=	true;
		UpdateCoinsUI (PELDERIXStore.Instance.getCoins ());

		// Adds a reward on every Start. The store answers through ShowLevelReward, which redraws
		// the coin text just set above.
		PELDERIXStore.Instance.GiveRewardOnLevelComplete (this);
		// Vehicle price IDs start at 1, so 1 gives the first locked vehicle, 1600 coins with the
		// store's constants. getEpisodePrice ignores its argument.
		Debug.Log ("2nd Vehicle Price:" + PELDERIXStore.Instance.getVehiclePrice (1));
		Debug.Log ("2nd Episode Price:" + PELDERIXStore.Instance.getEpisodePrice (1));
	}
	/// <summary>
	/// Passes 0 coins because the store prices the item itself from its name and currentItem. The
	/// unlock-all buttons pass -1.
	/// </summary>
	void showConfirmationDialog(PELDERIXStore.ItemNameUnlockByCoins pItemName, int currentItem){
		PELDERIXStore.Instance.showConfirmationDialog (0, this, pItemName, null,currentItem);
	}
	public void OpenStore()
	{
		PELDERIXStore.Instance.showStore(this);
	}

	public void Play()
	{
		// Children 1 to 4 are the panels in order. Each step reloads lock state, then hides one
		// panel and shows the next.
		checkVehicleStatus();
		transform.GetChild(1).gameObject.SetActive(false);
		transform.GetChild(2).gameObject.SetActive(true);
	}

	public void EpisodeScreen()
	{
		checkEpisodeStatus();
		transform.GetChild(2).gameObject.SetActive(false);
		transform.GetChild(3).gameObject.SetActive(true);
	}

	public void LevelScreen()
	{
		checkLevelStatus();
		transform.GetChild(3).gameObject.SetActive(false);
		transform.GetChild(4).gameObject.SetActive(true);
	}
		
	// USE THIS METHOD; JUST FOR THE CHANGES FROM GUNS AND AMMO PACK
	public void PurchaseCompleted( string sku, bool status, int coinsInHand ){
		
	}

	// Always Call This Method When You Are Using In-App Purchases With Coins
	public void BuyItemSuccess( PELDERIXStore.ItemNameUnlockByCoins itemName, bool status,int coinsInHand){
		// A false status changes nothing, not even the coin text.
		if (status) {
			Debug.Log("IN:"+itemName+":Status:"+status+":CIH:"+coinsInHand);
			if (itemName == PELDERIXStore.ItemNameUnlockByCoins.Episodes) {
				// The loop runs from 1 to the locked count, so index 0 is untouched. For episodes
				// it writes the keys episode1 and episode2.
				for (int i = 1; i <= PELDERIXStore.Total_Locked_Episode_In_Game; i++) {
					PlayerPrefs.SetInt ("episode" + (i),1);
					episodeStatus[i]=true;
				}
				PlayerPrefs.Save();
				checkEpisodeStatus ();
			} else {
				if (itemName == PELDERIXStore.ItemNameUnlockByCoins.Vehicles) {
					for (int i = 1; i <= PELDERIXStore.Total_Locked_Vehicles_In_Game; i++) {
						PlayerPrefs.SetInt ("vehicle" + (i),1);
						vehicleStatus[i]=true;
					}
					PlayerPrefs.Save();
					checkVehicleStatus ();
				} else {
					if (itemName == PELDERIXStore.ItemNameUnlockByCoins.Levels) {
						for (int i = 1; i <= PELDERIXStore.Total_Locked_Levels_Per_Episode; i++) {
							// Level keys carry the current episode as a prefix, so episode 1 level
							// 3 becomes 1level3. Unlocking all levels therefore covers only the
							// current episode.
							PlayerPrefs.SetInt (currentEpisode + "level" + (i),1);
							levelsStatus[i]=true;
						}
						PlayerPrefs.Save();
						checkLevelStatus ();
					} else {
						if (itemName == PELDERIXStore.ItemNameUnlockByCoins.SingleEpisode) {
							PlayerPrefs.SetInt ("episode" + (currentEpisode),1);
							episodeStatus[currentEpisode]=true;
							PlayerPrefs.Save ();
							checkEpisodeStatus ();
						} else {
							if (itemName == PELDERIXStore.ItemNameUnlockByCoins.SingleLevel) {
								PlayerPrefs.SetInt (currentEpisode + "level" + (currentLevel),1);
								levelsStatus[currentLevel]=true;
								PlayerPrefs.Save ();
								checkLevelStatus ();
							} else {
								if (itemName == PELDERIXStore.ItemNameUnlockByCoins.SingleVehicle) {
									PlayerPrefs.SetInt ("vehicle" + (currentVehicles),1);
									vehicleStatus[currentVehicles]=true;
									PlayerPrefs.Save ();
									checkVehicleStatus ();
								} else {
									if (itemName == PELDERIXStore.ItemNameUnlockByCoins.DamageRepair) {
										// DO DAMAGE REPAIR
									}
								}
							}
						}
					}
				} 
			}
			// Runs for every successful item, so the text shows the balance the store reported.
			UpdateCoinsUI (coinsInHand);
		}
	}

	private void UpdateCoinsUI(int coins){
		coinsTxt.text	=	coins.ToString ("C"); 
	}

	// AS THIS IS EXAMPLE, SO WE CHANGED THIS SCRIPT TO HELP A BIT FOR UNLOCKING ITEMS
	// YOU JUST NEED TO COPY THIS SCRIPT'S CODE IN YOUR CODE AND USE THE FUNCTIONS
	void checkVehicleStatus(){


		int	purchasedCount				=	0;
		// Reads flags 1 to 4 and counts them. When all four locked vehicles are owned, the
		// unlock-all button is hidden.
		for (int i = 1; i < 5; i++) {
			vehicleStatus [i] =	(PlayerPrefs.GetInt ("vehicle" + (i),0) == 1) ? true : false;
			if(vehicleStatus[i])
				purchasedCount++;
		}

		if (purchasedCount == PELDERIXStore.Total_Locked_Vehicles_In_Game){
			unlockAllVehicles.SetActive (false);
		}
		// Shows each item's second child only while that item is locked, index 0 included.
		for (int i = 0; i <= 4; i++)
		{
			Vehicles.transform.GetChild(i).GetChild(1).gameObject.SetActive(!vehicleStatus[i]);
		}
	}

	void checkEpisodeStatus(){

		int	purchasedCount				=	0;
		// Same pattern as vehicles, with two lockable episodes.
		for (int i = 1; i < 3; i++) {
			episodeStatus [i] =	(PlayerPrefs.GetInt ("episode" + (i), 0 ) == 1) ? true : false;
			if(episodeStatus [i])
				purchasedCount++;
				
		}
		if(purchasedCount == PELDERIXStore.Total_Locked_Episode_In_Game)
		{
			unlockAllEpisodes.SetActive(false);
		}
		for (int i = 0; i <= 2; i++)
		{
			Episodes.transform.GetChild(i).GetChild(1).gameObject.SetActive(!episodeStatus[i]);
		}
	}

	void checkLevelStatus(){

		int purchasedCount				=	0;

		for (int i = 1; i < 10; i++) {
			// Keys depend on currentEpisode, so it must be set before this runs or another
			// episode's levels are shown.
			levelsStatus[i]	= (PlayerPrefs.GetInt(currentEpisode +"level"+ (i), 0) == 1) ? true : false ;
			if(levelsStatus [i])
				purchasedCount++;
		}
		if(purchasedCount == PELDERIXStore.Total_Locked_Levels_Per_Episode)
		{
			unlockAllLevels.SetActive(false);
		}
		for (int i = 0; i <= 9; i++)
		{
			Levels.transform.GetChild(i).GetChild(1).gameObject.SetActive(!levelsStatus[i]);
		}
	}

	//Vehicles Selection
	public void VehicleSelected(int selectedVehicle)
	{
		// Unlocked vehicles move on to episodes. Locked ones still become current so that a
		// confirmed purchase unlocks the right index.
		if(vehicleStatus[selectedVehicle]){
			currentVehicles = selectedVehicle;
			EpisodeScreen();
		}else{
			currentVehicles	=	selectedVehicle;
			showConfirmationDialog (PELDERIXStore.ItemNameUnlockByCoins.SingleVehicle, selectedVehicle);
		}
	}
	//Episode Selection
	public void EpisodeSelected(int selectedEpisode)
	{
		if(episodeStatus[selectedEpisode]){
			currentEpisode = selectedEpisode;
			LevelScreen();
		}else{
			currentEpisode	=	selectedEpisode;
			showConfirmationDialog (PELDERIXStore.ItemNameUnlockByCoins.SingleEpisode, selectedEpisode);
		}
	}
	//Levels Selection
	public void LevelSelected( int selectedLevel)
	{
		// An unlocked level always loads build index 0, whichever level was picked.
		if(levelsStatus[selectedLevel]){
			currentLevel = selectedLevel;
			SceneManager.LoadScene (0);
		}else{
			currentLevel	=	selectedLevel;
			showConfirmationDialog (PELDERIXStore.ItemNameUnlockByCoins.SingleLevel, selectedLevel);
		}
	}
	//Unlock All Vehicles
	public void UnlockAllVehicles()
	{
		showConfirmationDialog (PELDERIXStore.ItemNameUnlockByCoins.Vehicles, -1);
	}

	//Unlock All Episodes
	public void UnlockAllEpisodes()
	{
		showConfirmationDialog (PELDERIXStore.ItemNameUnlockByCoins.Episodes, -1);
	}

	//Unlock All Levels
	public void UnlockAllLevels()
	{
		showConfirmationDialog (PELDERIXStore.ItemNameUnlockByCoins.Levels, -1);
	}

	// REWARD FOR LEVEL COMPLETION
	public void ShowLevelReward(bool status,int reward,int coinsInHand){
		// Only the new total is shown; the reward amount is not displayed.
		if (status) {
			UpdateCoinsUI (coinsInHand);
		}
	}
}
