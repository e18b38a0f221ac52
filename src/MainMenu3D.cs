/*
 * Drives the menu-background car: on its first collision, or at once when Constant.Isnext is set,
 * it stops AI driving, lowers the minimum engine pitch, switches the camera target and enables the
 * menu animator.
 */
using UnityEngine;
using System.Collections;

public class MainMenu3D : MonoBehaviour {

	// Use this for initialization
    GameObject Menu;
    public GameObject AnotherCar;
    bool isCollison; 
	void Start () {
        Menu = GameObject.FindGameObjectWithTag("Menu");
        if (Constant.Isnext)
        {
            gameObject.GetComponent<RCC_AICarController>().enabled = false;
            gameObject.GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0.35f;
            Camera.main.GetComponent<SmoothFollowMainMenu>().switchTarget();
            AnotherCar.SetActive(false);
            Menu.GetComponentInChildren<Animator>().enabled = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        // isCollison makes only the first collision count; the camera switch waits 3 seconds in
        // StartCamraRotation, and AnotherCar is hidden only on the Isnext path.
        if (!isCollison )
        {
            isCollison = true;
            gameObject.GetComponent<RCC_AICarController>().enabled = false;
            gameObject.GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0.35f;

            StartCoroutine(StartCamraRotation());
        }
    }

    IEnumerator StartCamraRotation()
    {
        yield return new WaitForSeconds(3);
        Camera.main.GetComponent<SmoothFollowMainMenu>().switchTarget();
        Menu.GetComponentInChildren<Animator>().enabled = true;
    }
}
