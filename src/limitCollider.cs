using UnityEngine;

public class limitCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag("Enemy"))        
			{
				// Requires an RCC_CarControllerV3 on the Enemy object or a parent; direction ends
				// at 1 and handbrakeInput at 0.
				other.gameObject.GetComponentInParent<RCC_CarControllerV3>().handbrakeInput = 1;
				other.gameObject.GetComponentInParent<RCC_CarControllerV3>().direction = 1;
				other.gameObject.GetComponentInParent<RCC_CarControllerV3>().handbrakeInput = 0;
			}
	
		}
}
