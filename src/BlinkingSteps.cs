using UnityEngine;
using System.Collections;

/// <summary>
/// Cycles through the child footsteps every 0.1 seconds, and each step starts a fresh coroutine for
/// the next one.
/// </summary>
public class BlinkingSteps : MonoBehaviour {
	int currentIndex;

	// COROUTINE
	IEnumerator showFootSteps()
	{
		// Wait for 0.1 seconds.
		yield return new WaitForSeconds(0.1f);
		
		// Rotate to the next step.
		currentIndex++;
		
		// Loop around to start if we've reached the end.
		if (currentIndex >= transform.childCount)
		{
			currentIndex = 0;
			foreach(	Transform tr 	in	transform)
			{
				tr.gameObject.SetActive(false);
			}
		}
		
		// Toggles rather than shows, so a child that is already active is hidden instead.
		transform.GetChild (currentIndex).gameObject.SetActive(!transform.GetChild (currentIndex).gameObject.activeSelf);
		
		// And start over again.
		StartCoroutine(showFootSteps());
	}
	
	// Use this for initialization
	void Start()
	{
		// Start the coroutine from the beginning.
		StartCoroutine(showFootSteps());
	}
}
