/*
 * Starts an asynchronous load of the scene named in Constant.CurrentScene and drains a fill image
 * while it loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	// Use this for initialization
    public Image LoadingFiller;
    public float time = 0.2f;
	void Start () 
    {
        StartCoroutine(LevelCoroutine(Constant.CurrentScene));
        Resources.UnloadUnusedAssets();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private IEnumerator LevelCoroutine(string levelName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
        async.allowSceneActivation = true;
        while (!async.isDone)
        {
            // Drains at time per second, so from a full bar at 0.2 it empties in 5 seconds;
            // deactivating this object then also stops this coroutine.
            LoadingFiller.fillAmount -= Time.deltaTime * time;
            if (LoadingFiller.fillAmount <= 0)
            {
                this.gameObject.SetActive(false);
            }
            yield return null;
        }
    }
}
