/*
 * Holds the names and numbers the scenes share as constants: the scene names Scenes builds,
 * PlayerPrefs keys, objective texts, unlock thresholds and in-app ids. Static fields carry the
 * current level, mode and XP from one scene to the next. Those statics live only as long as the
 * process; what must outlast it is stored in PlayerPrefs under the keys here, with the sound,
 * music and rate-us flags saved as 0 or 1.
 */
using UnityEngine;

/// <summary>
/// Scene names, PlayerPrefs keys, prices and the state the scenes share.
/// </summary>
public static class Constant {

	/// <summary>
	/// Scenes.Build and BuildOrder use these constants, so changing a value changes both the name a
	/// scene is built under and the name that is looked up.
	/// </summary>
	public const string LoadingScreen = "Loading";
	public const string GameplayScreen = "Gameplay";
	public const string HomeScreen = "MainMenu";

	// PlayerPrefs keys
	public const string level = "level";
	public const string E2level = "E2level";
	public const string E3level = "E3level";
	public const string PlayerCoins = "PlayerCoins";
	public const string HighScore = "HighScore";
	public const string XP = "XP";
	public const string MaxXP = "MaxXP";
	public const string PlayerLevel = "PlayerLevel";

	/// <summary>
	/// Static and not saved: every field from here on starts again at its default (0, false, null)
	/// each time the process starts.
	/// </summary>
	public static int Selected_Level;
	public static int currentLevel;
	public static int E2currentLevel;
	public static int E3currentLevel;
	public static bool IsMode1;
	public static bool IsMode2;
	public static bool IsMode3;
	public static bool Isnext;
	public static string CurrentScene;
	public static int EnemyTaskLevelBase;
	public static int LevelBaseCoins;
	public static int NumberOfLeveUnlock;
	public static bool IsNeXtLevelUnlock;
	public static float CurrentXP;
	public static float MaxXp;
	public static float PayerCurrentXP;
	public static int Playerlevel;

	public const string ObjectiveLvl1 = "Get in your car and destroy the enemy cars in the arena.";
	public const string ObjectiveLvl2 = "Destroy the enemy cars before they wreck yours.";
	public const string ObjectiveLvl3 = "Smash every enemy car, wave after wave.";
	public const string ObjectiveLvl4 = "Survive the night derby and destroy all enemies.";
	public const string ObjectiveLvl5 = "Clear all three waves of the arena.";
	public const string ObjectiveLvl6 = "Destroy the enemy cars around the whirlpool.";
	public const string ObjectiveLvl7 = "Push the enemies into the whirlpool.";
	public const string ObjectiveLvl8 = "Wreck every enemy car around the whirlpool at night.";
	public const string ObjectiveLvl9 = "Keep your car out of the whirlpool and destroy the enemies.";
	public const string ObjectiveLvl10 = "Destroy all enemy waves at the whirlpool.";
	public const string ObjectiveLvl11 = "Destroy as many enemy cars as you can and beat the high score.";

	public const int NextLevelUnlockValue = 500;
	public const int NextEpisode2UnlockValue = 3000;

	public const string Package_Name = "com.example.carderby";
	public const string More_App_URL = "market://search?q=pub:Example";

	// In-app ids; the coin packs end in "coins" and their amount, as PELDERIXStore reads them.
	public const string InApp_Package01 = "coins2000";
	public const string InApp_Package02 = "coins5000";
	public const string InApp_Package03 = "coins15000";
	public const string InApp_Package04 = "coins25000";
	public const string InApp_Package05 = "coins35000";
	public const string InApp_Package07 = "unlockall";
	public const string InApp_Package11 = "removeads";

	// True means switched off (sound, music) or already answered (rate us).
	public static bool GetSoundStatus () { return PlayerPrefs.GetInt ("SoundOff") == 1; }
	/// <summary>
	/// A key that was never written reads 0, so on a fresh install sound and music are on and
	/// rate-us is unanswered. SetSoundStatus(true) stores 1, after which GetSoundStatus returns
	/// true and PlaySound stays silent.
	/// </summary>
	public static void SetSoundStatus (bool off) { PlayerPrefs.SetInt ("SoundOff", off ? 1 : 0); }
	public static bool GetMusicStatus () { return PlayerPrefs.GetInt ("MusicOff") == 1; }
	public static void SetMusicStatus (bool off) { PlayerPrefs.SetInt ("MusicOff", off ? 1 : 0); }
	public static bool GetRateUsStatus () { return PlayerPrefs.GetInt ("RateUsDone") == 1; }
	public static void SetRateUsStatus (bool done) { PlayerPrefs.SetInt ("RateUsDone", done ? 1 : 0); }
}
