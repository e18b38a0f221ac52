using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveWhirlPool : MonoBehaviour {

	public float MoveSpeed = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// The angle comes from absolute fixedTime in degrees, so MoveSpeed 1 gives one degree per
		// second.
		transform.localRotation =	Quaternion.Euler(new Vector3(0,MoveSpeed*Time.fixedTime,0));
	}
}
