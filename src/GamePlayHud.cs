/*
 * Drives the in-level HUD and its dialogs. On load it shows the level's objective and skybox.
 * During play it tracks score, health and which back-mirror button is showing, and it opens the
 * pause, level-complete, level-failed, level-up and rate prompts. Time.timeScale is the shared
 * pause switch: dialogs drop it to 0.0001, and closing them sets it back to 1. isCloseObjective
 * and isClosePauseDialog gate the Escape toggle in Update. Level results flow from delayed
 * coroutines into coin awards, PlayerPrefs unlocks and ad buttons, and a finished rewarded video
 * returns through onRewardedVideoCompleted to revive the player or recount the coins at double
 * value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GamePlayHud : MonoBehaviour {

	public Text LevelBaseCoins;
    public GameObject HighestScore;
    public GameObject CurrentScore;
    public Text HighScore;
    public Text CUrrentScore;
    /// <summary>
    /// Copied from Constant.Selected_Level in Awake. The coin tiers, rate prompt and unlock checks
    /// read this copy, while ShowObjective, Start and the logged screen names read Constant
    /// directly.
    /// </summary>
    private int SelectedLevel;
    public GameObject WatchVideoButtonOnLevelFailed;
    public GameObject WatchVideoButtonOnLevelSuccessed;
    public GameObject BackMirrorButton;
	public GameObject BackMirrorButtonTransparent;
    /// <summary>
    /// Tracks which of the two back-mirror buttons is showing; it flips only when
    /// OnBackCameraPressed finds a player.
    /// </summary>
    private bool isBackMirror = false;
    public GameObject HealthBar;
	public GameObject PauseDialog;
	public GameObject LevelComplete;
	public GameObject LevelFail;
	public GameObject rateUs;
	public GameObject MainCamera;
	public GameObject AnimCamera;
	public GameObject Objectivedialog;
	public Text Objective;
	public GameObject LevelupDialog;
	public Text PlayerLevel;
	private bool isLevelComplete;
	GameObject SoundManager;
	public GameObject GameplayMusic;
	public GameObject Crod1Sound;
	public GameObject Crod2Sound;
	public GameObject Crod3Sound;
	public GameObject Crod4Sound;
	public Material DaySkyBox;
	public Material NightSkyBox;
	GameObject Player;
	/// <summary>
	/// Set once the objective dialog is closed; until then Update ignores Escape, so the pause
	/// dialog cannot open over the objective.
	/// </summary>
	bool isCloseObjective;
	/// <summary>
	/// True while the pause dialog is open; Update uses it to choose between opening and closing
	/// the pause dialog on Escape.
	/// </summary>
	bool isClosePauseDialog;
	public GameObject PlayerControls;
	public GameObject CarControls;
	public GameObject ThirdPersonPlayer;
	public GameObject StaticPlayer;
	/// <summary>
	/// Running score for this level, shown in CUrrentScore and compared against the stored high
	/// score.
	/// </summary>
	private int localscore=0;
	/// <summary>
	/// Counter shared by the coin-count coroutines. Only a fresh count resets it, so a later count
	/// with the existing-amount flag carries on from where the previous one stopped.
	/// </summary>
	private int i = 1;

    void Awake()
    {
        SelectedLevel = Constant.Selected_Level;
        // Pause and objective dialogs leave timeScale near zero, and OnNextPressed does not reset
        // it, so each load starts at normal speed here; the opening objective then holds time near
        // zero until it is closed.
        Time.timeScale = 1f;
        ShowObjective();
        if (Objectivedialog.activeSelf) Time.timeScale = 0.0001f;
    }



    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable ties the handler to the enabled life of this
    /// component, so it is not left attached after the HUD is disabled or destroyed.
    /// </summary>
    void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    //Check Objective
    void ShowObjective(){
        // Each level from 1 to 13 turns the objective dialog on, sets its text and picks the day
        // or night skybox. Any other level leaves both untouched, and Awake then freezes time only
        // if the dialog was already active in the scene.
        if (Constant.Selected_Level == 1)
        {
            RenderSettings.skybox = DaySkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl1;
        }
        else if (Constant.Selected_Level == 2)
        {
            RenderSettings.skybox = NightSkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl2;
        }
        else if (Constant.Selected_Level == 3)
        {
            RenderSettings.skybox = DaySkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl3;
        }
        else if (Constant.Selected_Level == 4)
        {
            RenderSettings.skybox = NightSkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl4;
        }
        else if (Constant.Selected_Level == 5)
        {
            RenderSettings.skybox = DaySkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl5;
        }
        else if (Constant.Selected_Level == 6)
        {
            RenderSettings.skybox = NightSkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl6;
        }
        else if (Constant.Selected_Level == 7)
        {
            RenderSettings.skybox = DaySkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl7;
        }
        else if (Constant.Selected_Level == 8)
        {
            RenderSettings.skybox = NightSkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl8;
        }
        else if (Constant.Selected_Level == 9)
        {
            RenderSettings.skybox = DaySkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl9;
        }
        else if (Constant.Selected_Level == 10)
        {
            RenderSettings.skybox = NightSkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl10;
        }
		else if (Constant.Selected_Level == 11)
        {
            RenderSettings.skybox = DaySkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl10;
        }
		else if (Constant.Selected_Level == 12)
        {
            RenderSettings.skybox = NightSkyBox;
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl10;
        }
		else if(Constant.Selected_Level == 13){
			RenderSettings.skybox = NightSkyBox;
			Objectivedialog.SetActive(true);
			Objective.text = Constant.ObjectiveLvl11;
		}
	}
	/// <summary>
	/// Closing the objective enables the Escape pause toggle in Update and restores normal speed
	/// after Awake or showWhirlPoolObjectiveDialog slowed time.
	/// </summary>
	public void CloseObjectiveDialog(){
		isCloseObjective = true;
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Time.timeScale = 1f;
		Objectivedialog.SetActive (false);
	}
	// Use this for initialization
	void Start () {
        // SoundManager is looked up by tag once here, and every sound-playing handler below uses
        // this reference, so those handlers need Start to have run and a Sound-tagged object to
        // exist.
        PlayerPrefs.SetInt("ChartBoastPart", 1);
		SoundManager = GameObject.FindGameObjectWithTag("Sound");
		Player = GameObject.FindGameObjectWithTag ("Player");
		// Music plays when GetMusicStatus returns false and stops when it returns true.
		if (!Constant.GetMusicStatus ()) {
			GameplayMusic.GetComponent<AudioSource> ().Play ();
		} else {
			GameplayMusic.GetComponent<AudioSource> ().Stop ();
		}
        // Only level 13 shows the score panels, starting the current score at zero against the
        // stored high score.
        if (Constant.Selected_Level == 13)
        {
            HighestScore.SetActive(true);
            CurrentScore.SetActive(true);
            HighScore.text =PlayerPrefs.GetInt(Constant.HighScore).ToString();
            CUrrentScore.text = 0.ToString();

        }
	}
    
    //update score
    public void UpdateScore(int score)
    {

        // The high score is saved as soon as the running total passes it. For example, a stored
        // 120 with localscore 100 and score 30 gives 130, which is saved and shown at once; a tie
        // does not overwrite.
        localscore = localscore + score;
        CUrrentScore.text = localscore.ToString();
        if (localscore > PlayerPrefs.GetInt(Constant.HighScore))
        {
            PlayerPrefs.SetInt(Constant.HighScore, localscore);
            HighScore.text = PlayerPrefs.GetInt(Constant.HighScore).ToString();

        }


    }
	// Update is called once per frame
	void Update () {

        // Escape toggles pause only after the objective is closed. Opening goes through
        // OnPausePressed, which also shows a pause ad, while closing restores speed directly
        // without the sounds OnResumePressed plays.
        if (Input.GetKeyDown(KeyCode.Escape) && isCloseObjective)
        {
            
            if (!isClosePauseDialog)
            {

                OnPausePressed();
                isClosePauseDialog = true;



            }
            else
            {

                isClosePauseDialog = false;
                Time.timeScale = 1;
                PauseDialog.SetActive(false);
            }


        }
            
	}
	//Update Health
	public void UpdateHeealth(float health){

		// Unity clamps Image.fillAmount to 0–1, so health must be passed as a fraction of the
		// maximum, not as raw points.
		HealthBar.gameObject.GetComponent<Image> ().fillAmount = health;
	}
	//Show Level Up
	void ShowLevelUp(){
		// Adds the XP earned this level (PayerCurrentXP) to the saved total, then reloads the
		// total, threshold and level from PlayerPrefs.
		Constant.CurrentXP = PlayerPrefs.GetFloat (Constant.XP); 
		PlayerPrefs.SetFloat (Constant.XP, Constant.PayerCurrentXP+Constant.CurrentXP);
		Constant.CurrentXP = PlayerPrefs.GetFloat (Constant.XP);
		Constant.MaxXp = PlayerPrefs.GetFloat (Constant.MaxXP);
		Constant.Playerlevel = PlayerPrefs.GetInt (Constant.PlayerLevel);
		// Reaching MaxXp levels up and discards any excess. With 80 saved, 50 earned and MaxXp
		// 100, the total of 130 triggers a level-up, XP is saved as 0 and MaxXp grows by 150 to
		// 250.
		if (Constant.CurrentXP >= Constant.MaxXp) {
			LevelupDialog.SetActive (true);
			PlayerLevel.text = Constant.Playerlevel.ToString();
			Constant.CurrentXP = 0;
			Constant.PayerCurrentXP = 0;
			Constant.MaxXp += 150;
			Constant.Playerlevel++;
			PlayerLevel.text = Constant.Playerlevel.ToString();
			PlayerPrefs.SetFloat (Constant.MaxXP, Constant.MaxXp);
			PlayerPrefs.SetFloat (Constant.XP, Constant.CurrentXP);
			PlayerPrefs.SetInt (Constant.PlayerLevel, Constant.Playerlevel);
		} else {
			// Below the threshold the earned XP is cleared so it is not added twice, and the new
			// total is saved.
			Constant.PayerCurrentXP=0;
			LevelupDialog.SetActive (false);
			PlayerPrefs.SetFloat (Constant.MaxXP, Constant.MaxXp);
			PlayerPrefs.SetFloat (Constant.XP, Constant.CurrentXP);
			PlayerPrefs.SetInt (Constant.PlayerLevel, Constant.Playerlevel);
		}
	}
	//Close Level UP
	public void CloseLevelUpDialog(){
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		LevelupDialog.SetActive (false);
	}
	//Show Whirlpool Objective
	public void showWhirlPoolObjectiveDialog(){
		Objectivedialog.SetActive (true);
		Objective.text = "Now Move To Whirlpool Arena And Destroy Them....!";
		Time.timeScale = 0.0001f;
	}
	//Show level Complete
	public void ShowLevelCompleteDialog(){
		// Making the player's Rigidbody kinematic keeps physics from moving it while the result
		// dialog is pending.
		if (GameObject.FindGameObjectWithTag("Player") != null) {
			GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;

		}
		StartCoroutine (ShowLevelComplete ());
	}
	IEnumerator ShowLevelComplete(){
		// WaitForSeconds runs on scaled time, so the delay stretches if a dialog has slowed time.
		yield return new WaitForSeconds (3f);
        if (ConsoliAds.Instance.IsAdAvailable(ConsoliAdType.VIDEOREWARD))
        {
            WatchVideoButtonOnLevelSuccessed.SetActive(true);
        }
        else
        {
            WatchVideoButtonOnLevelSuccessed.SetActive(false);
        }

        ConsoliPELDERIXUtills.logScreen("Level Completed:Lvl:" + Constant.Selected_Level);
        showAdsOnSomeEvent(2);
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(1);
		// The rate prompt appears on level 3 only until RateUs or RateUsLater records a status.
		if (SelectedLevel == 3 && !Constant.GetRateUsStatus()) {
			rateUs.SetActive (true);
		}
        LevelComplete.SetActive (true);
        ShowCoins(false);
        // A level unlocks only when the finished level is the highest one unlocked in the active
        // mode. The second and third modes number their levels after offsets of 5 and 15, so with
        // E2currentLevel 2, finishing level 7 saves 3. Each mode flag is cleared, so the unlock
        // runs once per completion.
        if (Constant.IsMode1)
        {
            Constant.IsMode1 = false;
            if (Constant.currentLevel == SelectedLevel)
            {
                PlayerPrefs.SetInt(Constant.level, Constant.currentLevel + 1);
            }
        }
        else if (Constant.IsMode2)
        {
            Constant.IsMode2 = false;
           if (Constant.E2currentLevel + 5 == SelectedLevel)
            {
                PlayerPrefs.SetInt(Constant.E2level, Constant.E2currentLevel + 1);
            }
        }
        else if (Constant.IsMode3)
        {
            Constant.IsMode3 = false;
            if (Constant.E3currentLevel + 15 == SelectedLevel)
            {
                PlayerPrefs.SetInt(Constant.E3level, Constant.E3currentLevel + 1);
            }
        }
    }
    /// <summary>
    /// Awards coins by level tier: levels up to 5 give 250, 6–8 give 500, 9–10 give 750, 11–20 give
    /// 1000, and higher levels give nothing. Each call adds the tier amount to PlayerCoins again,
    /// including the call made after a rewarded video.
    /// </summary>
    void ShowCoins(bool isStartFromExistingAmount) {
        if (SelectedLevel <= 5)
        {
            showCountAnimation(250, LevelBaseCoins, isStartFromExistingAmount);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 250);
        }
        if (SelectedLevel >= 6 && SelectedLevel <= 8)
        {
            showCountAnimation(500, LevelBaseCoins, isStartFromExistingAmount);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 500);
        }
        if (SelectedLevel >= 9 && SelectedLevel <= 10)
        {
            showCountAnimation(750, LevelBaseCoins, isStartFromExistingAmount);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 750);
        }
        if (SelectedLevel >= 11 && SelectedLevel <= 15)
        {
            showCountAnimation(1000, LevelBaseCoins, isStartFromExistingAmount);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 1000);
        }
        if (SelectedLevel >= 16 && SelectedLevel <= 20)
        {
            showCountAnimation(1000, LevelBaseCoins, isStartFromExistingAmount);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + 1000);
        }
    }

    void showCountAnimation(int pMaxLimit, Text pTxt, bool isStartFromExitingAmount)
    {
        StartCoroutine(showCountDigitAnimation(pMaxLimit, pTxt, isStartFromExitingAmount));
    }

    // Method Called To Animate Coins So that Player Feel Interactive
	IEnumerator showCountDigitAnimation(int pMaxLimit, Text pTxt, bool isStartFromExistingAmount)
	{

        // iTween.MoveFrom slides the label in from x = 0 to its current position over one second
        // before counting starts.
        iTween.MoveFrom(pTxt.gameObject, iTween.Hash("x", 0.0f, "time", 1f));

        yield return new WaitForSeconds(2f);
        
        // A fresh count blinks the label and restarts i at 1; a continued count keeps i and
        // doubles the target. For 250, a fresh count shows 1, 11, … 241, ends with i at 251 and
        // snaps to 250; a continued count then runs 251 to 491 and snaps to 500.
        if (!isStartFromExistingAmount)
        {
            pTxt.text = "_";
            yield return new WaitForSeconds(.1f);
            pTxt.text = " ";


            yield return new WaitForSeconds(.1f);
            pTxt.text = "_";
            yield return new WaitForSeconds(.1f);
            pTxt.text = " ";
            yield return new WaitForSeconds(.1f);
            pTxt.text = string.Empty;
            i = 1;
        }
        else
        {
            pMaxLimit = pMaxLimit + pMaxLimit;
        }

        //Run Animation
        while (i <= pMaxLimit)
        {
            yield return new WaitForSeconds(.01f);
            pTxt.text = i + (string.Empty);
            i += 10;
        }

        // Steps of 10 overshoot the limit, so the label is set to the exact amount after the loop.
        if (i >= pMaxLimit)
            pTxt.text = pMaxLimit + (string.Empty);


    }
    public void ShowFailedDialog(){
		StartCoroutine (ShowLevelFailedDialog ());
	}
	IEnumerator ShowLevelFailedDialog(){
        // Follows the same pattern as the complete dialog: a two-second scaled-time delay, then
        // the rewarded-video button shows only if a reward ad is ready.
        yield return new WaitForSeconds(2f);
        if (ConsoliAds.Instance.IsAdAvailable(ConsoliAdType.VIDEOREWARD))
        {
            WatchVideoButtonOnLevelFailed.SetActive(true);
        }
        else
        {
            WatchVideoButtonOnLevelFailed.SetActive(false);
        }
        ConsoliPELDERIXUtills.logScreen("Level Failed:Lvl:" + Constant.Selected_Level);
        showAdsOnSomeEvent(2);
		LevelFail.SetActive (true);
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(2);

	}
	public void OnRestartPressed(){
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);

        // Clears the XP earned in this attempt, so it is not added by a later ShowLevelUp.
        Constant.PayerCurrentXP = 0;

        // Time.timeScale persists across scene loads, so it is restored before leaving; otherwise
        // a paused scale would carry into the next scene.
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
        // The destination is stored in Constant.CurrentScene before the loading scene opens.
        // Restart targets gameplay, while home and next target the home screen.
        Constant.CurrentScene = Constant.GameplayScreen;
        Application.LoadLevel (Constant.LoadingScreen);

	}
	public void OnHomePressed(){
		SoundManager.GetComponent<SoundManager> ().PlaySound (11);
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Constant.PayerCurrentXP = 0;
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
		Constant.CurrentScene = Constant.HomeScreen;
		Application.LoadLevel (Constant.LoadingScreen);
		
	}

	public void OnNextPressed(){
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Constant.Isnext=true;
		Constant.PayerCurrentXP = 0;
        Constant.CurrentScene = Constant.HomeScreen;
        Application.LoadLevel (Constant.LoadingScreen);
	}
	public void OnPausePressed(){
        showAdsOnSomeEvent(3);
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Time.timeScale = 0.0001f;
		PauseDialog.SetActive (true);
		// Sets the same flag that Update reads, so the pause button and Escape share one pause
		// state.
		isClosePauseDialog = true;
	}
	public void OnResumePressed(){
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Time.timeScale = 1;
		PauseDialog.SetActive (false);
		isClosePauseDialog = false;
	}
	public void OnBackPressed(){
	}

	public void OnBackCameraPressed(){
		// The player is looked up again on each press; if none is found, nothing changes,
		// including the button state.
		Player = GameObject.FindGameObjectWithTag ("Player");
		if (Player) {
			Player.GetComponent<HealthScript> ().OnBackCamera ();
			if(!isBackMirror){
                BackMirrorButton.SetActive(false);
                BackMirrorButtonTransparent.SetActive(true);
                isBackMirror = true;
				
			}else{
                BackMirrorButton.SetActive(true);
                BackMirrorButtonTransparent.SetActive(false);
                isBackMirror = false;
				
			}
		}
	}
	public void RateUs(){
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		rateUs.SetActive (false);
		// Both rate buttons record the status, so after either one the level-3 prompt does not
		// show again.
		Constant.SetRateUsStatus (true);
		Application.OpenURL("market://details?id=" + Constant.Package_Name);
	}
	public void RateUsLater(){
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(38);
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		rateUs.SetActive (false);
		Constant.SetRateUsStatus(true);
	}

    #region Ads

    void showAdsOnSomeEvent(int adID)
    {
        // Passes adID through unchanged; this class uses 2 on level results and 3 on pause.
        ConsoliPELDERIXUtills.showAd(adID);
    }
    public void WatchVideoPressed()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();

        // Disabling the button blocks a second request; it is re-enabled only when a reward
        // arrives while the failed dialog is open.
        WatchVideoButtonOnLevelFailed.GetComponent<Button>().interactable=false;
    }

    public void onRewardedVideoCompleted()
    {
        // The reward is routed by which result dialog is open. With the failed dialog showing, the
        // player car respawns and the dialog hides after a second; otherwise the completed-level
        // coins are recounted with the existing-amount flag, doubling the shown total.
        if (LevelFail.activeSelf)
        {
            Debug.Log(" Event received : Rewarded Video Complete");
            
            // Change the Text And Revive Player
            WatchVideoButtonOnLevelFailed.GetComponent<Button>().interactable = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>().reSpawnPlayerCar();
            StartCoroutine(hideLevelfailDialog());
        }
        else
        {
            ShowCoins(true);
        }
        
    }
    public void WatchVideoOnLevelCompleted()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();

        // Nothing in this class re-enables this button, so each completion dialog gives at most
        // one reward through it.
        WatchVideoButtonOnLevelSuccessed.GetComponent<Button>().interactable = false;
    }

    IEnumerator hideLevelfailDialog()
    {
        // Hide the Dialog
        yield return new WaitForSeconds(1f);
        // The one-second delay runs on scaled time and starts after the respawn call has been
        // made.
        LevelFail.SetActive(false);

    }
    #endregion
}
