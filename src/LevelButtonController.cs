/*
 * Plays a click sound when a level button is pressed, stores the chosen level and mode flag in the
 * shared Constant fields, then has the main menu load gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelButtonController : MonoBehaviour {

	// Use this for initialization
    public int LevelNumber;
    public Text LevelText;
    public int level = 1;
    public bool IsSmallLevel;
    public bool IsMediumLevel;
    public bool IsHighLevel;
    public MainMenuScript menu;
	void Start () {
        refreshLevel();
	}

    public void refreshLevel()
    {
    }

    public void OnPlayPressed()
    {
        GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>().PlaySound(0);
        // The flags are checked independently, so a button with more than one set raises each
        // matching mode flag.
        if (IsSmallLevel)
        {
            Constant.Selected_Level = level;
            Constant.IsMode1 = true;
        }
        if (IsMediumLevel)
        {
            Constant.Selected_Level = level;
            Constant.IsMode2 = true;
        }
        if (IsHighLevel)
        {
            Constant.Selected_Level = level;
            Constant.IsMode3 = true;
        }
            menu.loadGameplayScene();
    }

    
}
