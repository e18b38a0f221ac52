/*
 * Loads saved progress for three level tracks from PlayerPrefs into static Constant fields at
 * startup, seeding level 1 and a starting coin balance on a first run. It then plays a full-screen
 * movie and loads the MainMenu scene after a short delay, keeping its own object alive across
 * scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameState : MonoBehaviour
{
    public bool Cleardata;
    public string videoName = "Vital.mp4";

    void Awake()
    {

        // PlayerPrefs.GetInt returns 0 for a missing key, so a zero here marks a first run.
        Constant.currentLevel = PlayerPrefs.GetInt(Constant.level);
        Constant.E2currentLevel = PlayerPrefs.GetInt(Constant.E2level);
        Constant.E3currentLevel = PlayerPrefs.GetInt(Constant.E3level);

        //if user is loggin in for first time, then we activate the 1st level else we do nothing

        if (Constant.currentLevel == 0)
        {
            // Only the main track is tested, so all three tracks and the coin balance are seeded
            // together.
            PlayerPrefs.SetInt(Constant.level, 1);
            PlayerPrefs.SetInt(Constant.E2level, 1);
            PlayerPrefs.SetInt(Constant.E3level, 1);
            Constant.E2currentLevel = PlayerPrefs.GetInt(Constant.E2level);
            Constant.E3currentLevel = PlayerPrefs.GetInt(Constant.E3level);
            Constant.currentLevel = PlayerPrefs.GetInt(Constant.level);
            PlayerPrefs.SetInt(Constant.PlayerCoins, 1000);

        }

        // Remainder of the main level by 5, e.g. level 7 gives 2 and level 10 gives 0.
        Constant.NumberOfLeveUnlock = PlayerPrefs.GetInt(Constant.level) % 5;
    }
    void Start()
    {
        // Keeps this object from being destroyed by the MainMenu load below.
        DontDestroyOnLoad(this.gameObject);
        if (videoName != null)
        {
            Handheld.PlayFullScreenMovie(videoName, Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        StartCoroutine(showSplash());
    }

    IEnumerator showSplash()
    {
        yield return new WaitForSeconds(0.01f);
        SceneManager.LoadScene("MainMenu");
    }

    void Update()
    {

    }

    void OnApplicationQuit()
    {

    }
}
