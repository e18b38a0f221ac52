/*
 * Plays the character's legacy Animation clips and SoundManager sounds for walking, running, idle
 * and four seated poses. Walking and Running each set a flag, so repeat calls do not restart their
 * sound and crossfade. Idle clears both flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour {
	Animation mAnimation;
	AudioSource mAudioSource;
	SoundManager mSoundManager;
	bool isrun, iswailk,isIdle;

	// Use this for initialization
	void Start () {
		mAnimation = this.gameObject.GetComponent<Animation>();
		mAudioSource = this.GetComponent<AudioSource>();
		// Needs an object tagged Sound with a SoundManager, or Start throws.
		mSoundManager = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Walking()
	{
		if(iswailk)
			return;

		iswailk = true;
		mSoundManager.PlaySoundWithAudioSource(mAudioSource,0);
		mAnimation.CrossFade("walking");
	}

	public void Running()
	{
		if(isrun)
			return;

		isrun = true;
		mSoundManager.PlaySoundWithAudioSource(mAudioSource,1);
		mAnimation.CrossFade("running");
	}
	public void Idle()
	{
		isrun = false;
		iswailk = false;
		mSoundManager.PlaySoundWithAudioSource(mAudioSource,100);
		mAnimation.CrossFade("Idle");
	}

	public void CarSitting()
	{
		// Stop halts every playing clip before the pose fades in. Each vehicle pose sets its own
		// speed, from 0.35 to 1.
		mAnimation.Stop();
		mAnimation["CarSitting"].speed = 0.7f;
		mAnimation.CrossFade("CarSitting");
	}
	public void MonsterTruckSitting()
	{
		mAnimation.Stop();
		mAnimation["MonterTruckSitting"].speed = 1;
		mAnimation.CrossFade("MonterTruckSitting");
	}
	public void HiluxSitting()
	{
		mAnimation.Stop();
		mAnimation["HiluxSitting"].speed = 0.35f;
		mAnimation.CrossFade("HiluxSitting");
	}
	public void truckSitting()
	{
		mAnimation.Stop();
		mAnimation["TruckSitting"].speed = 0.5f;
		mAnimation.CrossFade("TruckSitting");
	}
}
