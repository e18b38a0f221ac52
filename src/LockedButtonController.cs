/*
 * Controls the lock overlay on one level button of three difficulty tracks, each with its own
 * progress counter in Constant. refreshLevel hides the overlay once progress reaches the button's
 * level, Update pulses the overlay of the next level to unlock, and pressing that overlay opens
 * the menu's unlock dialog with UnlockLevel as its callback. UnlockLevel saves the raised counter
 * to PlayerPrefs and hides the overlay.
 */
using UnityEngine;
using UnityEngine.UI;
public class LockedButtonController : MonoBehaviour
{

	// Use this for initialization
    public int LevelNumber;
    public int level = 1;
    public bool IsSmallLevel;
    public bool IsMediumLevel;
    public bool IsHighLevel;
    public MainMenuScript menu;
    public System.Action LevelUnlock;
    bool isScale;
	void Start () {
        LevelNumber = level;
        refreshLevel();
	}
	
	// Update is called once per frame
	void Update () {

        // The next level is progress plus one; medium and high buttons add offsets of 5 and 15 to
        // their counters. isScale keeps the looping tween from being started again each frame.
        if (IsSmallLevel && !isScale && (Constant.currentLevel +1) == level)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f,
                                                   "y", 1.1f,
                                                   "time", 0.35f,
                                                   "looptype", iTween.LoopType.pingPong
                                                   ));
            isScale = true;
        }
        if (IsMediumLevel  && !isScale  && (Constant.E2currentLevel + 5 + 1 )== level )
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f,
                                                   "y", 1.1f,
                                                   "time", 0.35f,
                                                   "looptype", iTween.LoopType.pingPong
                                                   ));
            isScale = true;
        }
        if (IsHighLevel && !isScale && (Constant.E3currentLevel + 15 + 1) == level )
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f,
                                                   "y", 1.1f,
                                                   "time", 0.35f,
                                                   "looptype", iTween.LoopType.pingPong
                                                   ));
            isScale = true;
        }


	}

    public void refreshLevel()
    {
        if (IsSmallLevel)
        {
            if (Constant.currentLevel >= level)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        // Medium and high overlays are only updated while their counter is at most 10 or 20;
        // beyond that they keep their current active state. Example: E2currentLevel 2 hides medium
        // buttons up to level 7.
        if (IsMediumLevel && Constant.E2currentLevel <= 10 )
        {
            if (Constant.E2currentLevel + 5 >= level)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        if (IsHighLevel && Constant.E3currentLevel <= 20 )
        {
            if (Constant.E3currentLevel + 15 >= level)
            {
                gameObject.SetActive(false);
              
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }

    public void OnLockedPressed()
    {
   
        if (IsSmallLevel  && (Constant.currentLevel + 1 == level))
        {

            LevelUnlock = UnlockLevel;
            menu.ShowNextLevelUnlockDialog(LevelUnlock);
            
        }
        // Medium and high tracks also need a counter of at least 1 before the dialog can open.
        // Example: E3currentLevel 1 opens the dialog only for level 17.
        if (IsMediumLevel && Constant.E2currentLevel >= 1 && (Constant.E2currentLevel + 5 + 1) == level)
        {
            LevelUnlock = UnlockLevel;
            menu.ShowNextLevelUnlockDialog(LevelUnlock);
        }
        if (IsHighLevel && Constant.E3currentLevel >= 1 && (Constant.E3currentLevel + 15 + 1)== level )
        {
            LevelUnlock = UnlockLevel;
            menu.ShowNextLevelUnlockDialog(LevelUnlock);
        }
    
    }

    public void UnlockLevel()
    {
        // Each track writes counter plus one under its own PlayerPrefs key and updates the shared
        // counter, so another button's Update can then pick up the new next level and start
        // pulsing.
        if (IsSmallLevel)
        {
            PlayerPrefs.SetInt(Constant.level, Constant.currentLevel + 1);
            Constant.currentLevel++;
        }
        if (IsMediumLevel)
        {
            PlayerPrefs.SetInt(Constant.E2level, Constant.E2currentLevel + 1);
            Constant.E2currentLevel = PlayerPrefs.GetInt(Constant.E2level);
        }
        if (IsHighLevel)
        {
            PlayerPrefs.SetInt(Constant.E3level, Constant.E3currentLevel + 1);
            Constant.E3currentLevel = PlayerPrefs.GetInt(Constant.E3level);
        }
        gameObject.SetActive(false);
    }
}
