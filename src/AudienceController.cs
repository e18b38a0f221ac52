/*
 * Cycles the audience material's texture through the array every half second, using a coroutine
 * that starts a fresh copy of itself after each wait.
 */
using UnityEngine;
using System.Collections;

public class AudienceController : MonoBehaviour {

	public Texture[] mAudienceTextures;
	public Material mAudienceMaterial;

	WaitForSeconds mAudienceWait = new WaitForSeconds (0.5f);

	int currentAudienceIndex;

	void Start(){

		currentAudienceIndex = 0;

		StartCoroutine (showAudienceEffect ());
	}

	IEnumerator showAudienceEffect(){

		// The index is incremented before the texture is shown, so with three textures the order
		// is 1, 2, 0; the array needs at least one texture.
		currentAudienceIndex = ++currentAudienceIndex % mAudienceTextures.Length;

		mAudienceMaterial.mainTexture = mAudienceTextures[currentAudienceIndex];

		yield return mAudienceWait;

		StartCoroutine (showAudienceEffect ());
	}
}
