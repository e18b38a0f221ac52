/*
 * Raises the object tagged Door along its local y axis at one unit per second, keeping its local x
 * and z.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GraggeDoorOpen : MonoBehaviour {

	public GameObject GraggeDoor ;
	float IncreaseTime = 1f;
	Vector3 doorpos = new Vector3(0,0,0);

	// Use this for initialization
	void Start () {
		GraggeDoor = GameObject.FindGameObjectWithTag ("Door");
	}
	
	// Update is called once per frame
	void Update () {
		// Stops once doorpos.y passes 5, about five seconds after Start.
		if ( doorpos.y <= 5) {
			doorpos.y += Time.deltaTime * IncreaseTime;
			GraggeDoor.transform.localPosition = new Vector3(GraggeDoor.transform.localPosition.x,doorpos.y,GraggeDoor.transform.localPosition.z);
		}

	}
	
}
