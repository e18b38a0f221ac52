/*
 * Reloads the active scene by its build index when R is released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RCCResetScene : MonoBehaviour {
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.R))
			SceneManager.LoadScene( SceneManager.GetActiveScene().buildIndex );
	}
	
}
