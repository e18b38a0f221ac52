/*
 * Switches from walking to driving. ChangeControls hides the player controls and camera and shows
 * the car camera. A coroutine then waits 2.8 seconds before it plays a sound, enables the car
 * controls, the back camera and RCC_MobileButtons, calls the supplied callback and deactivates
 * this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerSittingControler : MonoBehaviour {
	public GameObject PlayerControls;
	public GameObject CarCntrols;
	public GameObject PlayerCamera;
	public GameObject CarCamera;
	GameObject SoundManager;
	public GameObject backCameraControler;
	// Use this for initialization
	void Start () {
		SoundManager = GameObject.FindGameObjectWithTag("Sound");
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void ChangeControls(Action ShowDriver){
		PlayerControls.SetActive(false);
		PlayerCamera.SetActive(false);
		CarCamera.SetActive(true);
		StartCoroutine(SHowCarControls(ShowDriver));
	}
	IEnumerator SHowCarControls(Action ShowDriver){
		yield return new WaitForSeconds (2.8f);
		SoundManager.GetComponent<SoundManager>().PlaySound(41);
		CarCntrols.SetActive(true);
		backCameraControler.SetActive(true);
		CarCntrols.GetComponentInParent<RCC_MobileButtons>().enabled=true;
		// ShowDriver must be non-null, and it runs before this object is switched off.
		ShowDriver();
		this.gameObject.SetActive(false);
	}
}
