using UnityEngine;

/// <summary>
/// Plays the game's sound effects and the character's footsteps; silent while sound is switched off.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip[] Sounds;
	public AudioClip[] CharacterSounds;
	AudioSource mAudioSource;

	void Awake () {
		mAudioSource = GetComponent<AudioSource> ();
	}

	public void PlaySound (int index) {
		if (!Constant.GetSoundStatus ())
			mAudioSource.PlayOneShot (Sounds [index]);
	}

	// An index with no clip (Idle passes 100) stops the footsteps.
	public void PlaySoundWithAudioSource (AudioSource source, int index) {
		if (Constant.GetSoundStatus () || index >= CharacterSounds.Length) {
			source.Stop ();
			return;
		}
		source.clip = CharacterSounds [index];
		source.loop = true;
		source.Play ();
	}
}
