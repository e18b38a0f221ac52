/*
 * Sets up the scene once in Awake from Constant.Selected_Level. Levels 6 to 15 get the whirlpool
 * layout, and all other levels get the arena layout. Every branch hands control to the on-foot
 * character and places the car group, standing spot, collider and character at inspector
 * positions. Each branch also shows every player car that VehicleManager marks unlocked.
 * ChangeWayPoints later switches to the whirlpool waypoints.
 */
using UnityEngine;

public class WirlPoolLevelController : MonoBehaviour {
	public GameObject DerbyArena;

	public GameObject derbyWaypoints;
	public GameObject	WhirlPoolWayPoints;

	/// <summary>
	/// Indexed in step with VehicleManager.vehicleArray, so this and PlayerCarsCollider need at
	/// least that many entries.
	/// </summary>
	public GameObject[] PlayerCars;
	public GameObject[] PlayerCarsCollider;
	public GameObject carController;
	public GameObject CharaCterControlls;
	public GameObject CarCamera;
	public GameObject PlayerCaemra;
	public GameObject PlayerCharacter;


	public Vector3 CarArrayPostionsInArena;
	public Vector3 CarArrayPostionsInWhirlpool;
	public GameObject TotalCarPos;

	public Vector3 CharacterAnimationPositionInArena;
	public Vector3 CharacterAnimationPositionInWhirlpool;
	public GameObject PlayerStandingGameObject;

	public Vector3 ColliderPositionInArena;
	public Vector3 ColliderPositionInWhirlpool;
	public GameObject ColliderGameObject;

	public Vector3 PlayerCharacterPositionInArena;
	public Vector3 PlayerCharacterPositionInWhirlpool;

	public GameObject Arrow1;
	public GameObject Arrow2;

	int UnlockCount;
	/// <summary>
	/// The three conditions cover every level value, so exactly one branch runs: 0 or 5 takes the
	/// arena branch, 6 and 15 the whirlpool branch, and 16 the last one.
	/// </summary>
	void Awake(){
		if (Constant.Selected_Level > 5 && Constant.Selected_Level <= 15) {
			// Only this branch hides the arena; the others leave DerbyArena as the scene has it.
			DerbyArena.SetActive (false);
			derbyWaypoints.SetActive (false);
			WhirlPoolWayPoints.SetActive (true);

			carController.SetActive (false);
			CharaCterControlls.SetActive (true);
			CarCamera.SetActive (false);
			PlayerCaemra.SetActive (true);
			PlayerCharacter.SetActive (true);
			// Positions are set but rotations are not, so these objects keep their scene yaw.
			TotalCarPos.transform.position = CarArrayPostionsInWhirlpool;
			PlayerStandingGameObject.transform.position = CharacterAnimationPositionInWhirlpool;
			ColliderGameObject.transform.position = ColliderPositionInWhirlpool;
			PlayerCharacter.transform.position = PlayerCharacterPositionInWhirlpool;
			for (int i = 0; i < VehicleManager.vehicleArray.Length; i++) {
						
				// A car is shown only when isLoacked is zero, and other cars are left as they are,
				// not hidden; its starting health comes from the same vehicleArray entry.
				if (VehicleManager.vehicleArray [i].isLoacked == 0) {
					PlayerCars [i].SetActive (true);
					PlayerCarsCollider[i].SetActive(true);
					PlayerCars [i].GetComponent<HealthScript> ().startingHealth = VehicleManager.vehicleArray [i].Health;
				}
			}

		} else if (Constant.Selected_Level <= 5) {
			carController.SetActive (false);
			CharaCterControlls.SetActive (true);
			CarCamera.SetActive (false);
			PlayerCaemra.SetActive (true);
			PlayerCharacter.SetActive (true);

			TotalCarPos.transform.position = CarArrayPostionsInArena;
			// Yaw is set to an absolute 180 degrees while pitch and roll are kept.
			TotalCarPos.transform.eulerAngles = new Vector3 (TotalCarPos.transform.eulerAngles.x, 180f, TotalCarPos.transform.eulerAngles.z);

			PlayerStandingGameObject.transform.position = CharacterAnimationPositionInArena;
			PlayerStandingGameObject.transform.eulerAngles = new Vector3(PlayerStandingGameObject.transform.eulerAngles.x,180f,PlayerStandingGameObject.transform.eulerAngles.z);

			ColliderGameObject.transform.position = ColliderPositionInArena;
			ColliderGameObject.transform.eulerAngles = new Vector3 (ColliderGameObject.transform.eulerAngles.x, 180f, ColliderGameObject.transform.eulerAngles.z);

			PlayerCharacter.transform.position = PlayerCharacterPositionInArena;
			// Unlike the other objects, the character turns 180 degrees relative to its current
			// yaw: 30 becomes 210.
			PlayerCharacter.transform.eulerAngles = new Vector3 (PlayerCharacter.transform.eulerAngles.x, PlayerCharacter.transform.eulerAngles.y+180f, PlayerCharacter.transform.eulerAngles.z);

			// Arena levels use the derby waypoints with the whirlpool set off.
			derbyWaypoints.SetActive (true);
			WhirlPoolWayPoints.SetActive (false);

			for (int i = 0; i < VehicleManager.vehicleArray.Length; i++) {
				if (VehicleManager.vehicleArray [i].isLoacked == 0) {
					PlayerCars [i].SetActive (true);
					PlayerCarsCollider[i].SetActive(true);
					PlayerCars [i].GetComponent<HealthScript> ().startingHealth = VehicleManager.vehicleArray [i].Health;
				}
			}
		} else if (Constant.Selected_Level > 15) {
			// Levels above 15 get the same setup as levels up to 5.
			carController.SetActive (false);
			CharaCterControlls.SetActive (true);
			CarCamera.SetActive (false);
			PlayerCaemra.SetActive (true);
			PlayerCharacter.SetActive (true);

			TotalCarPos.transform.position = CarArrayPostionsInArena;
			TotalCarPos.transform.eulerAngles = new Vector3 (TotalCarPos.transform.eulerAngles.x, 180f, TotalCarPos.transform.eulerAngles.z);

			PlayerStandingGameObject.transform.position = CharacterAnimationPositionInArena;
			PlayerStandingGameObject.transform.eulerAngles = new Vector3(PlayerStandingGameObject.transform.eulerAngles.x,180f,PlayerStandingGameObject.transform.eulerAngles.z);

			ColliderGameObject.transform.position = ColliderPositionInArena;
			ColliderGameObject.transform.eulerAngles = new Vector3 (ColliderGameObject.transform.eulerAngles.x, 180f, ColliderGameObject.transform.eulerAngles.z);

			PlayerCharacter.transform.position = PlayerCharacterPositionInArena;
			PlayerCharacter.transform.eulerAngles = new Vector3 (PlayerCharacter.transform.eulerAngles.x, PlayerCharacter.transform.eulerAngles.y+180f, PlayerCharacter.transform.eulerAngles.z);

			derbyWaypoints.SetActive (true);
			WhirlPoolWayPoints.SetActive (false);

			for (int i = 0; i < VehicleManager.vehicleArray.Length; i++) {
				if (VehicleManager.vehicleArray [i].isLoacked == 0) {
					PlayerCars [i].SetActive (true);
					PlayerCarsCollider[i].SetActive(true);
					PlayerCars [i].GetComponent<HealthScript> ().startingHealth = VehicleManager.vehicleArray [i].Health;
				}

			}

		}
	}

	/// <summary>
	/// Turns off the derby waypoints and turns on the whirlpool ones; calling it again changes
	/// nothing.
	/// </summary>
	public void ChangeWayPoints()
	{
		derbyWaypoints.SetActive (false);
		WhirlPoolWayPoints.SetActive (true);
	}
}
