/*
 * Demo component that sends button clicks to the ad, sign-in, leaderboard, event-log and purchase
 * helpers. Start subscribes three handlers, to the rewarded-video event and both sign-in events,
 * and requests a banner. OnDestroy removes the same three handlers so the static events drop their
 * reference to this object. OnGUI redraws eight buttons on every GUI pass. Purchase results come
 * back through the IGSSInAppPurchases methods, which only log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class exampleScript : MonoBehaviour, IGSSInAppPurchases
{
 	private  bool purchaseSuccess;
	// Use this for initialization
	void Start () {
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown; 
		ConsoliPELDERIXUtills.showBanner();

		GooglePlayCenterWrapper.onSignInSucceededEvent += signinSuccess;
		GooglePlayCenterWrapper.onSignInFailedEvent += signinFail;
	}

	void OnDestroy () {
		ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown;
		GooglePlayCenterWrapper.onSignInSucceededEvent -= signinSuccess;
		GooglePlayCenterWrapper.onSignInFailedEvent -= signinFail;
	}

	void Update () {

	}

	/// <summary>
	/// GUI.Button returns true only on the pass where the click lands, so each call fires once per
	/// click. The buttons sit in two columns at x 10 and 170, spaced 100 pixels apart.
	/// </summary>
	void OnGUI(){
		if(GUI.Button(new Rect(10,130,150,100), "Show Exit Ad")){
		ConsoliPELDERIXUtills.showExitAd();
		}

		if(GUI.Button(new Rect(10,230,150,100), "Show Rewarded Ad")){
		ConsoliPELDERIXUtills.showRewardedVideo();
		}

		if(GUI.Button(new Rect(10,330,150,100), "Purchase Item")){
			// Passing this as the listener routes the result to PurchaseSuccessful or
			// PurchaseCanceled below.
			PELDERIXInAppPurchases.PurchaseItem( "com.pelderix.police.sniper.prison.gaurd.removeads", this );
		}

		if(GUI.Button(new Rect(10,430,150,100), "Login Game Center")){
			GooglePlayCenterWrapper.beginSignIn();
		}

		if(GUI.Button(new Rect(170,130,150,100), "Show Leaderboard")){
		GooglePlayCenterWrapper.showLeaderboard("YOUR_LEADERBOARD_ID");
		}

		if(GUI.Button(new Rect(170,230,150,100), "Log Event")){
		ConsoliPELDERIXUtills.logScreen("MainMenu");
		}

		if(GUI.Button(new Rect(170,330,150,100), "Show Ad")){
		ConsoliPELDERIXUtills.showAd(3);
		}

		if(GUI.Button(new Rect(170,430,150,100), "Hide Banner")){
		Debug.Log("Hiding Banner.");
		ConsoliPELDERIXUtills.hideBanner();
		}
	}
		
	public void PurchaseSuccessful( string sku ){
	    purchaseSuccess = true;
		Debug.Log ("Purchase Success with SKU::"+sku);
	}
	
	public void PurchaseCanceled( string sku ){
		Debug.Log ("Purchase Cancelled with SKU::"+sku);
	}

	public void onRewardedVideoAdShown(){	
		Debug.Log ("Rewarded Video Ad Shown...");
	}

	public void signinSuccess(){
		Debug.Log ("Google Game Center SIgned in Success Client.");
	}
	
	public void signinFail(){
		Debug.Log ("Google Game Center SIgned in FAIL Client.");
	}
}
