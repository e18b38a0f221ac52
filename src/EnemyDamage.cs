using UnityEngine;

/// <summary>
/// On an enemy car: a hit from the player's car damages both cars.
/// </summary>
public class EnemyDamage : MonoBehaviour {

	public float damage = 60f;

	void OnCollisionEnter (Collision collision) {
		// Collisions reach disabled scripts too; HealthScript disables this on a wreck.
		if (!enabled || !collision.gameObject.CompareTag ("Player"))
			return;
		GetComponent<HealthScript> ().Damage (damage);
		collision.gameObject.GetComponent<HealthScript> ().Damage (damage);
	}
}
