/*
 * Trigger that shows the failed dialog when a PlayerC object enters it. Otherwise it deals 1000
 * damage to children of Player- or Enemy-tagged objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HitWithDownCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("PlayerC")){
			other.gameObject.GetComponent<PlayerSittingControler>().CarCntrols.GetComponentInParent<GamePlayHud>().ShowFailedDialog();
		}else{
			// The parent null check has to come before reading the parent's tag.
			if(other.gameObject.transform.parent != null && (other.gameObject.transform.parent.gameObject.CompareTag("Player") || other.gameObject.transform.parent.gameObject.CompareTag("Enemy"))){
				other.gameObject.GetComponentInParent<HealthScript>().Damage(1000);
			}
		}
	}
}
