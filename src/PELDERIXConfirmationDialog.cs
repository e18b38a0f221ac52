/*
 * Closes the dialog. The confirm button also has the store buy its pending item with coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PELDERIXConfirmationDialog : MonoBehaviour {

	public void HideDialog(){
		Destroy(this.gameObject);
	}

	public void showConfirmationDialog(){
		Destroy(this.gameObject);
		PELDERIXStore.Instance.BuyItemByCoins();
	}
}
