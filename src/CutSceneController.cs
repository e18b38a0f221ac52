using UnityEngine;

/// <summary>
/// Root of the 3D main menu: brings it back to its shown state when the menu returns to it.
/// </summary>
public class CutSceneController : MonoBehaviour {

	public void ShowMainMenu3D () {
		Camera.main.GetComponent<SmoothFollowMainMenu> ().switchTarget ();
		GameObject.FindGameObjectWithTag ("Menu").GetComponentInChildren<Animator> ().enabled = true;
	}
}
