/*
 * Runs a level as a series of enemy waves. WaveTask holds the kill target for each wave and copies
 * it into Constant.EnemyTaskLevelBase, which HealthScript lowers as enemies die. Update polls that
 * counter, and when it reaches zero either advances to the next wave or, after the last wave,
 * shows the level-complete dialog. The next wave is introduced by a garage cutscene for levels up
 * to 15 and by opening the whirlpool arena above 15. index selects both the wave's target and the
 * cutscene car.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelBaseTask : MonoBehaviour
{

    public GameObject BackCamera;
    public int EnemyWaves;
    public int[] WaveTask;
    GameObject MainCamera;
    GameObject canvas;
    public GameObject GarageCamera;
    public GameObject[] CarAnimation;
    public Animation GarageCameraAnimation;
    public GameObject[] carsWave2;
    public GameObject[] carsWave3;
    GameObject SoundManager;
    bool isLevelComplete;
    bool isWave;
    int index;
    bool IsBackcamera;
    GameObject Door;
    GameObject Env;

    // Use this for initialization
    void Start()
    {
        // index starts at 0, so the first wave's target is used. WaveTask needs at least
        // EnemyWaves entries.
        Constant.EnemyTaskLevelBase = WaveTask[index];
        MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        canvas = GameObject.FindGameObjectWithTag("Menu");
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        Door = GameObject.FindGameObjectWithTag("Door");
        Env = GameObject.FindGameObjectWithTag("Env");
    }

    // Update is called once per frame
    void Update()
    {



        // isLevelComplete stops the dialog from being requested every frame once the last wave is
        // cleared.
        if (Constant.EnemyTaskLevelBase <= 0 && !isLevelComplete)
        {


            if (EnemyWaves > 1)
            {
                // E.g. EnemyWaves 3 and WaveTask {4,6,8}: after 4 kills index becomes 1 with
                // target 6, and after 6 more it becomes 2 with target 8. After those 8, EnemyWaves
                // is 1, so the level completes.
                EnemyWaves--;
                index++;
                Constant.EnemyTaskLevelBase = WaveTask[index];
                if (Constant.Selected_Level <= 15)
                {
                    StartCoroutine(Showgarage());
                }

                else if (Constant.Selected_Level > 15)
                {
                    ShowWhirlpoolArena();
                }


            }

            else
            {
                GameObject.FindGameObjectWithTag("Menu").GetComponent<GamePlayHud>().ShowLevelCompleteDialog();
                isLevelComplete = true;
            }


        }

    }

    IEnumerator Showgarage()
    {
        yield return new WaitForSeconds(4);
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {

            // Making the player kinematic freezes its physics during the cutscene.
            // HidegarageAnimation undoes this.
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;

        }
        canvas.SetActive(false);
        MainCamera.SetActive(false);
        GarageCamera.SetActive(true);
        // index has already been advanced, so the first transition uses element 0.
        CarAnimation[index - 1].SetActive(true);
        GarageCameraAnimation.Play();
        SoundManager.GetComponent<SoundManager>().PlaySound(44);
        StartCoroutine(HidegarageAnimation());
    }

    IEnumerator HidegarageAnimation()
    {
        yield return new WaitForSeconds(7);
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {

            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;

        }
        canvas.SetActive(true);
        MainCamera.SetActive(true);
        GarageCamera.SetActive(false);
        CarAnimation[index - 1].SetActive(false);
        GarageCameraAnimation.Stop();

        // index 1 releases carsWave2 and index 2 releases carsWave3 after the cutscene.
        if (index == 1 && carsWave2 != null)
        {
            for (int i = 0; i < carsWave2.Length; i++)
            {
                carsWave2[i].SetActive(true);
            }

        }
        else if (index == 2 && carsWave3 != null)
        {
            for (int i = 0; i < carsWave3.Length; i++)
            {
                carsWave3[i].SetActive(true);
            }
        }
    }

    void ShowWhirlpoolArena()
    {
        StartCoroutine(ShowWirlpoolWay());
    }

    /// <summary>
    /// After 3 s, switches the whirlpool waypoints, shows the objective, opens the door and shows
    /// both arrows. It then activates carsWave2 whatever index is.
    /// </summary>
    IEnumerator ShowWirlpoolWay()
    {
        yield return new WaitForSeconds(3);
        Env.GetComponent<WirlPoolLevelController>().ChangeWayPoints();
        canvas.GetComponent<GamePlayHud>().showWhirlPoolObjectiveDialog();
        Door.SetActive(false);
        Env.GetComponent<WirlPoolLevelController>().Arrow1.SetActive(true);
        Env.GetComponent<WirlPoolLevelController>().Arrow2.SetActive(true);
        for (int i = 0; i < carsWave2.Length; i++)
        {
            carsWave2[i].SetActive(true);
        }
       
    }
}
