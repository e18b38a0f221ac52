/*
 * Lets a player object tagged PlayerC take over one of several car types while it stands inside
 * this trigger. OnTriggerEnter shows the button and copies the inspector index into Indexcar, and
 * OnTriggerExit hides the button and resets Indexcar to 0. EnterInCar branches on Indexcar (1 to
 * 6). Each branch retags so that Playercar carries the Player tag, plays the door animation and
 * moves the player to the seat pose. It also enables driving and radar on Playercar and calls the
 * sitting method for that car type. In every case it then enables AI control on each enemy car
 * found at Start.
 */
using UnityEngine;

public class CarAnimController : MonoBehaviour
{
	public int index = 0 ;
	public GameObject EntercarButton;

	GameObject Player ;
	public Transform PlayerCarDoor;
	public Transform PlayerAnimPos;


	public GameObject Driver;

	public GameObject Playercar;
	GameObject firstPlayerCar;
	public GameObject [] EnemyCars;
	int Indexcar;


    GameObject SoundManager ;

	 void Start()
    {
        
         // These objects are looked up by tag once, so the tagged objects must already exist when
         // Start runs; the EnemyCars array set in the inspector is replaced here.
         SoundManager= GameObject.FindGameObjectWithTag("Sound");
     firstPlayerCar= GameObject.FindGameObjectWithTag("Player");
	     EnemyCars= GameObject.FindGameObjectsWithTag("Enemy");

    }


	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("PlayerC"))
		{
			EntercarButton.SetActive(true);
			Player = other.gameObject;
			// Outside the trigger Indexcar is 0, so EnterInCar matches no branch and only plays
			// the sound and enables enemy AI.
			Indexcar = index;
		}
	}
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("PlayerC"))
		{
			EntercarButton.SetActive(false);
			Player = null;
			Indexcar=0;
		}
	}

	public void EnterInCar()
	{
        SoundManager.GetComponent<SoundManager>().PlaySound(40);
		// Case 1 leaves the car found at Start tagged Player. Cases 2 to 6 untag it first, so only
		// Playercar keeps the Player tag.
		if (Indexcar == 1)
		{
			Playercar.tag="Player";
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			Playercar.GetComponent<RCC_CarControllerV3>().enabled=true;
			Playercar.GetComponent<RadarSystem>().enabled=true;
			Player.GetComponent<PlayerController>().CarSitting();
		}

		if (Indexcar == 2)
		{	firstPlayerCar.tag="Untagged";
		    Playercar.tag="Player";
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			Playercar.GetComponent<RCC_CarControllerV3>().enabled=true;
			Playercar.GetComponent<RadarSystem>().enabled=true;
				Player.GetComponent<PlayerController>().CarSitting();
		}

		
		if (Indexcar == 3)
		{	firstPlayerCar.tag="Untagged";
		    Playercar.tag="Player";
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			Playercar.GetComponent<RCC_CarControllerV3>().enabled=true;
			Playercar.GetComponent<RadarSystem>().enabled=true;
			Player.GetComponent<PlayerController>().HiluxSitting();
		}
		if (Indexcar == 4)
		{	firstPlayerCar.tag="Untagged";
		    Playercar.tag="Player";
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			Playercar.GetComponent<RCC_CarControllerV3>().enabled=true;
			Playercar.GetComponent<RadarSystem>().enabled=true;
				Player.GetComponent<PlayerController>().MonsterTruckSitting();
		}

		if (Indexcar == 5)
		{	firstPlayerCar.tag="Untagged";
		    Playercar.tag="Player";
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			// Only case 5 also disables the player's CharacterController.
			Player.GetComponent<CharacterController> ().enabled= false;
			Playercar.GetComponent<RCC_CarControllerV3>().enabled=true;
			Playercar.GetComponent<RadarSystem>().enabled=true;
			Player.GetComponent<PlayerController>().truckSitting();
		}

		if (Indexcar == 6)
		{	firstPlayerCar.tag="Untagged";
		    Playercar.tag="Player";
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			Playercar.GetComponent<RCC_CarControllerV3>().enabled=true;
			Playercar.GetComponent<RadarSystem>().enabled=true;
			Player.GetComponent<PlayerController>().CarSitting();
		}


		// Null entries, such as enemy cars destroyed after Start, are skipped; every other entry
		// must have an RCC_AICarController.
		for(int i=0; i<EnemyCars.Length; i++)
		{
			if (EnemyCars[i]!= null)
			{
				EnemyCars[i].GetComponent<RCC_AICarController>().enabled=true;
			}
		}
	}

	/// <summary>
	/// Passed to ChangeControls as a callback. It activates Driver only for car types 1, 3, 4 and
	/// 6, and leaves Driver unchanged for types 2 and 5.
	/// </summary>
	public void ShowDriver()
	{
		if (Indexcar == 1)
		{
			Driver.SetActive(true);
		}
		if (Indexcar == 3)
		{
			Driver.SetActive(true);
		}
		if (Indexcar == 4)
		{
			Driver.SetActive(true);
		}
		if (Indexcar == 6)
		{
			Driver.SetActive(true);
		}
		
	}
}
