/*
 * Shows the enter-car button while an object tagged PlayerC is inside this trigger and remembers
 * that object; EnterInCarBlue then starts the door Animator, moves the player to PlayerAnimPos and
 * switches it to sitting controls.
 */
using UnityEngine;

public class BlueCarAnimController : MonoBehaviour
{
	public int index = 0 ;
	public GameObject EntercarButton;

	GameObject Player ;
	public Transform PlayerCarDoor;
	public Transform PlayerAnimPos;


	public GameObject Driver;





	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("PlayerC"))
		{
			EntercarButton.SetActive(true);
			Player = other.gameObject;
		}
	}
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("PlayerC"))
		{
			EntercarButton.SetActive(false);
			Player = null;
		}
	}

	/// <summary>
	/// Relies on Player having been set by OnTriggerEnter and not yet cleared by OnTriggerExit.
	/// </summary>
	public void EnterInCarBlue()
	{
			EntercarButton.SetActive(false);
			
			PlayerCarDoor.gameObject.GetComponent<Animator>().enabled = true;
			Player.transform.position = PlayerAnimPos.position;
			Player.transform.eulerAngles = PlayerAnimPos.eulerAngles;
			Player.GetComponent<PlayerSittingControler>().ChangeControls(ShowDriver);
			Player.GetComponent<PlayerController>().CarSitting();
		

	}
	public void ShowDriver()
	{
			
	}
}
