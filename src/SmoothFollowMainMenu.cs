using UnityEngine;

/// <summary>
/// Main menu camera: follows the intro car, then the menu's view once switchTarget is called.
/// </summary>
public class SmoothFollowMainMenu : MonoBehaviour {

	public Transform target;
	public Transform menuView;
	public float smooth = 2f;

	void Update () {
		transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * smooth);
	}

	public void switchTarget () {
		target = menuView;
	}
}
