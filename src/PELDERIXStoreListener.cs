/*
 * Store buttons buy the SKU formed from the bundle identifier, a dot and the clicked object's
 * name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PELDERIXStoreListener : MonoBehaviour {

	public void Buy( GameObject pGO ){
		PELDERIXStore.Instance.PurchaseItem (ConsoliAds.Instance.bundleIdentifier+"."+pGO.name);
	}

	public void hideStore(){
		Destroy (this.gameObject);
	}
}
