/*
 * Persistent singleton that keeps the coin balance in PlayerPrefs, prices lockable items, shows
 * the store and dialog prefabs, and reports results through one static IGSSStore callback. Calls
 * that take a context replace that callback only when the context is non-null. Coin purchases take
 * two steps: showConfirmationDialog saves the item, and the dialog's confirm button calls the
 * parameterless BuyItemByCoins, which reads it back. Real-money results arrive in
 * PurchaseSuccessful and PurchaseCanceled.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System;
using UnityEngine.UI;
public class PELDERIXStore : MonoBehaviour, IGSSInAppPurchases {
	/// <summary>
	/// The balance getCoins returns until a coinsInHand value has been saved.
	/// </summary>
	public const int 			Default_Coins_In_Hand								=	500;
	/// <summary>
	/// The rate behind most prices below; an episode at 2 comes to 4000 coins.
	/// </summary>
	public const int 			Coins_Per_Doller                                	=   2000; // change based on game dynamics
	// CHANGE AS PER YOUR GAME'S TOTAL LEVELS, FOR EXAMPLE IF YOUR GAME HAVE 12 LEVELS, SO TOTAL_LOCKED_LEVELS_PER_EPISODE WILL BECOME 11 AND THE EPISODE COUNTER WILL BECOME 2
	public const int 			Total_Locked_Levels_Per_Episode				 		=	9;
	public const int 			Total_Locked_Vehicles_In_Game					 	=	4;
	public const int 			Total_Locked_Episode_In_Game						 	=	2;
	public const int 			Episode_Unlock_Price_In_Doller					 	=	2;
	public const int 			Vehicles_Unlock_Price_In_Doller				 	    =	4;
	public const float			Damage_Repair_Price_In_Doller							=	0.25f;

	public const string 		Coins_PP_Name										=	"coinsInHand";
    public static  PELDERIXStore   gssstore;
	
	/// <summary>
	/// None is the starting value and leaves the passed coin amount as the price.
	/// </summary>
	public enum 				ItemNameUnlockByCoins 				{
		SingleLevel,
		Levels,                                                                              
		SingleEpisode,
		Episodes,
		SingleVehicle,
		Vehicles,
		DamageRepair,
		None
	}
	public  GameObject storeMenu, limitedCoinsDialog, confirmationDialog;
	/// <summary>
	/// Pending purchase state. showConfirmationDialog writes it and the parameterless
	/// BuyItemByCoins reads it, so a second dialog overwrites the first one's item.
	/// </summary>
	private ItemNameUnlockByCoins 		currentItemSelected			=	ItemNameUnlockByCoins.None;
	private int[]                 		vehiclePrices; 
 	private GameObject			  		hideItemAfterPurcheded;
	private int					  		RequiredCoins;
	private GameObject			  		hideObjAfterPurchased;
	private int					  		CurrentItem;
	/// <summary>
	/// Shared by every call. A context that does not implement IGSSStore sets it to null, because
	/// of the as cast.
	/// </summary>
	private static   IGSSStore     		callbackObj;
	// CONSTRUCTOR
	PELDERIXStore(){
		
	}
	//SINGLETON	INSTANCE
	public static PELDERIXStore Instance {
		get { return gssstore;}
	}

	//returns item price in coins
    //NOW YOU CAN CHANGE THE LEVELS, VEHICLES, EPISODES AND OTHER ITEMS PRICES FROM THIS FUNCTION
	private int getItemPrice(ItemNameUnlockByCoins pItemName, int coins){
		// Returns a fixed price for each named item. For example, all vehicles, all episodes and
		// damage repair each cost 2000 * 4 = 8000, and a single episode costs 2000 * 2 = 4000.
		switch (pItemName) {
		//SINGLE LEVEL
			case ItemNameUnlockByCoins.SingleLevel:
				coins = 444;
				break;
		//SINGLE EPISODE
			case ItemNameUnlockByCoins.SingleEpisode:
				coins = Coins_Per_Doller * Episode_Unlock_Price_In_Doller;
				break;
		//SINGLE VEHICLE
			case ItemNameUnlockByCoins.SingleVehicle:
				// Reads the stored CurrentItem, so vehicle IDs 1 to 4 map to indexes 0 to 3.
				coins = vehiclePrices [CurrentItem - 1];
				break;
		//ALL VEHICLES
			case ItemNameUnlockByCoins.Vehicles:
				coins = (Coins_Per_Doller * Vehicles_Unlock_Price_In_Doller);
				break;
		//ALL EPISODES
			case ItemNameUnlockByCoins.Episodes:
				coins =( Coins_Per_Doller * Vehicles_Unlock_Price_In_Doller);
				break;
		//ALL LEVELS
			case ItemNameUnlockByCoins.Levels:
				coins = 3556;
				break;
		//DAMAGE REPAIR
			case ItemNameUnlockByCoins.DamageRepair:
				coins = Coins_Per_Doller * Vehicles_Unlock_Price_In_Doller;
				break;
		}
		return coins;
	}
		
	// returns simple text for dialog box
	private string getDialogText(ItemNameUnlockByCoins pItemName, int pCoins,int pCurrentItem){
		// The generic text is used only for None. Every other case shows the stored price, and
		// single vehicles read the table with pCurrentItem.
		string  tempString = "Do you want to buy this item by "+pCoins+" coins?";
		switch (pItemName) {
			case ItemNameUnlockByCoins.SingleLevel:
				pCoins = getItemPrice (pItemName, pCoins);
				tempString = "Do you want to unlock this level by "+pCoins+" coins?";
				break;
			case ItemNameUnlockByCoins.SingleEpisode:
				pCoins = getItemPrice (pItemName, pCoins);
				tempString = "Do you want to unlock this episode by "+pCoins+" coins?";
				break;
			case ItemNameUnlockByCoins.SingleVehicle:
				pCoins = vehiclePrices [pCurrentItem - 1];
				tempString = "Do you want to unlock this vehicle by "+pCoins+" coins?";
				break;
			case ItemNameUnlockByCoins.Vehicles:
				pCoins = getItemPrice (pItemName, pCoins);
				tempString = "Do you want to unlock all vehicles by "+pCoins+" coins?";
				break;
			
			case ItemNameUnlockByCoins.Episodes:
				pCoins = getItemPrice (pItemName, pCoins);
				tempString = "Do you want to unlock all episodes by "+pCoins+" coins?";
				break;
			
			case ItemNameUnlockByCoins.Levels:
				pCoins = getItemPrice (pItemName, pCoins);
				tempString = "Do you want to unlock all levels by "+pCoins+" coins?";
				break;
			
			case ItemNameUnlockByCoins.DamageRepair:
				pCoins = getItemPrice (pItemName, pCoins);
				tempString = "Do you want to repair by "+pCoins+" coins?";
				break;
			
		}
		return tempString;
	}

	// PRIVATE FUNCTIONS
	void Awake(){
		//if singleton "box" is new
		if (gssstore == null){
			// The first store to wake becomes the instance, and a later copy destroys its own
			// GameObject.
			gssstore = this;
		}else if (gssstore != this){
			Destroy(gameObject);
		}
        	DontDestroyOnLoad(gameObject);
		
		//Initilize array for vehicles price, from -20% to +20%
		InitializeVehiclesPrices();
	}
		
	//PURCHASE UI ENABLE FUNCTIONS
	public void showStore(MonoBehaviour context){
		// A null context keeps the existing callback, as the limited-coins dialog relies on.
		if (context != null) {
			callbackObj	= context as IGSSStore;
		}
		GameObject.Instantiate (storeMenu, new Vector3 (0, 0, 0), Quaternion.identity);
	}
	public void showConfirmationDialog(int pCoins, MonoBehaviour pContext,ItemNameUnlockByCoins pItemName,GameObject pHideObjectAfterPurchased,int pCurrentItem){		
		if (pContext != null) {
			callbackObj	= pContext as IGSSStore;
		}
		// save context
		RequiredCoins = pCoins;
		currentItemSelected =	pItemName;
		hideItemAfterPurcheded	=	pHideObjectAfterPurchased;
		CurrentItem	=	pCurrentItem;
		//Show Dialog
		string tempString	=	getDialogText (pItemName,pCoins,pCurrentItem);
		GameObject	dialog = GameObject.Instantiate (confirmationDialog, new Vector3 (0, 0, 0), Quaternion.identity);
		// The prefab must have a Text at child path 0/0/1, or this throws.
		dialog.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = tempString;
	}

	//CALL BACKS
	public void BuyItemByCoins(){
		// Passes a null context so the callback registered by the dialog's opener is kept.
		BuyItemByCoins (RequiredCoins, null, currentItemSelected, hideItemAfterPurcheded);
	}

	// DAMAGE REPAIR
	public void BuyItemByCoins(int pCoins, MonoBehaviour pContext, ItemNameUnlockByCoins pItemName, GameObject pHideObjectAfterPurchased){
		if (pContext != null) {
			callbackObj	= pContext as IGSSStore;
		}
		pCoins = getItemPrice (pItemName, pCoins);
		hideItemAfterPurcheded	=	pHideObjectAfterPurchased;
		int coins = getCoins ();
		// An equal balance is enough: 8000 coins buys all vehicles and leaves 0. Otherwise no
		// coins change and the limited-coins dialog appears.
		if (coins >= pCoins) {
			coins	=	AddCoins (-pCoins);
			if(hideItemAfterPurcheded != null){
				hideItemAfterPurcheded.SetActive(false);
			}
			callbackObj.BuyItemSuccess (pItemName, true, coins);
		}else{
			GameObject.Instantiate (limitedCoinsDialog, new Vector3 (0, 0, 0), Quaternion.identity);
		}
	}

	// TO GIVE REWARD ON LEVEL COMPLETION
	public void GiveRewardOnLevelComplete(MonoBehaviour context){
		if (context != null) {
			callbackObj	= context as IGSSStore;
		}
		// Integer Random.Range excludes 10, so the factor is 0.07 to 0.09 and the reward about 140
		// to 180 coins.
		int reward	=	(int)(Coins_Per_Doller * (UnityEngine.Random.Range (7, 10)/100f));
		int coins = AddCoins (reward);
		callbackObj.ShowLevelReward (true, reward, coins);
	}

	// GET COINS FROM STORE
	public int getCoins (){
        	return PlayerPrefs.GetInt (Coins_PP_Name, Default_Coins_In_Hand);
	}
	// ADD COINS IN USER'S TOTAL COINS IN HAND
	private int AddCoins( int pCoins){
		// Negative amounts deduct coins, and this method enforces no lower bound.
		return setCoins (getCoins () + pCoins);
	}

	// SET DIRECT COINS
	private int setCoins( int coins){
		PlayerPrefs.SetInt (Coins_PP_Name, coins);
		PlayerPrefs.Save ();
		return coins;
	}
	
	// RETURN VEHICLE PRICE
	public int getVehiclePrice( int pVehicleID ){
		// IDs start at 1; 0 or values above 4 throw IndexOutOfRangeException.
		return vehiclePrices[pVehicleID-1];
	}
	// RETURN EPISODE PRICE
	public int getEpisodePrice( int pEpisodeID ){
		// Ignores the ID, so every episode costs 4000 coins.
		return Coins_Per_Doller * Episode_Unlock_Price_In_Doller;
	}

	//IN-APP PURCHASE METHODS
	public void PurchaseItem( string sku ) {
        	// Passes the singleton as listener, so results arrive in the two methods below.
        	PELDERIXInAppPurchases.PurchaseItem(sku, gssstore);
	}
	public void PurchaseSuccessful( string sku ) {
		int coins	=	getCoins ();
		// restored only removes ads. Other SKUs carry a coin count after "coins" or end in
		// removeads or unlockall.
		if (sku == "restored") {
			//restore only remove ads here.
			ConsoliPELDERIXUtills.removeAds ();
			PlayerPrefs.Save ();
		} else {
			if (sku.Contains ("coins")) {				
				// Takes everything after the first "coins" as the amount, so pack.coins500 adds
				// 500. A non-numeric tail makes int.Parse throw.
				int startingIndex = sku.IndexOf ("coins") + "coins".Length;
				int lendofCoins = sku.Length - startingIndex;
				int coinsToAdd = int.Parse (sku.Substring (startingIndex, lendofCoins));
				Debug.Log ("Coins " + coinsToAdd + " Added in your hand.");
				coins = AddCoins (coinsToAdd);
			} else {
				if (sku == ConsoliAds.Instance.bundleIdentifier + ".removeads") {
					ConsoliPELDERIXUtills.removeAds ();
					PlayerPrefs.Save ();
				} else {
					if (sku == ConsoliAds.Instance.bundleIdentifier + ".unlockall") {
						ConsoliPELDERIXUtills.removeAds ();
						PlayerPrefs.SetInt ("unlockall", 1);
						PlayerPrefs.Save ();
					}
				}
			}
		}
		if(hideItemAfterPurcheded != null){
			hideItemAfterPurcheded.SetActive(false);
		}	
		// CHECK FOR IF NOT alREADY DESTROYED BY THE CODE IN RESTORE PURCHASE
		if (callbackObj != null) {
			callbackObj.PurchaseCompleted (sku, true, coins);
		}
	}

	public void PurchaseCanceled( string sku ){
		if(callbackObj != null){
			callbackObj.PurchaseCompleted (sku, false,getCoins());
		}		
	}

	public void restorePurchases (){
		PELDERIXInAppPurchases.restorePurchases ();
	}

	// IMPO::TO USE IN AMAZON STORE SIDE
	public void onRestoreTransactionsFinished (bool success) {
		// Reports the restore as successful with the current balance, whatever success holds.
		if (callbackObj != null) {
			callbackObj.PurchaseCompleted ("restored", true,getCoins());
		}
	}

	private void InitializeVehiclesPrices(){
		vehiclePrices = new int[Total_Locked_Vehicles_In_Game];
		int baseVehiclePrice	=  Coins_Per_Doller ;
		int totalPricesForAllVehicles	=	0;
		int count				=	1;
		// Prices spread around 2000: the lower half drops 10% per step below the middle and the
		// upper half rises 10% per step. That gives 1600, 1800, 2200 and 2400, totalling the
		// logged 8000.
		for(int i=0;i<Total_Locked_Vehicles_In_Game;i++)
		{
			if (i < (Total_Locked_Vehicles_In_Game / 2)) {
				vehiclePrices [i]	=	(int)(baseVehiclePrice - 10 *((Total_Locked_Vehicles_In_Game/2) - i)/100f * baseVehiclePrice);
			} else {
				vehiclePrices [i]	=	(int)(baseVehiclePrice + 10 * count/100f * baseVehiclePrice);
				count++;
			}
			totalPricesForAllVehicles	+= vehiclePrices [i];
		}
		Debug.Log (totalPricesForAllVehicles+"=Total="+(PELDERIXStore.Vehicles_Unlock_Price_In_Doller * PELDERIXStore.Coins_Per_Doller));
	}
}
