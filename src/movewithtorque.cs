using UnityEngine;

public class movewithtorque : MonoBehaviour {

	private Rigidbody rigidBody;

	// Use this for initialization
	void Start ()
	{
		rigidBody = gameObject.GetComponent<Rigidbody> ();


	}
	
	// Update is called once per frame
	void Update ()
	{
		// Applies a small yaw torque once per rendered frame, so how fast it spins up depends on
		// frame rate.
		rigidBody.AddTorque (new Vector3 (0, 0.1f, 0), ForceMode.Force);
	}
}
