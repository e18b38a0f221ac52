/*
 * Tracks hit points for a car tagged Enemy or Player and shows them in the scene. Damage lowers
 * currentHealth, scales an enemy's health bar and turns on smoke below a threshold. When health
 * drops below zero, Damage disables the car and starts HideCar, which swaps the intact model for
 * the wrecked one and later destroys enemies. The gameplay HUD is looked up in Start and receives
 * the health ratio, the score and the failure dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class HealthScript : MonoBehaviour {

	public float startingHealth;
	public float currentHealth;
    public GameObject destroyedObjects;
	public GameObject NotDestroyedObjects;
    public GameObject HealthBar;
    public GameObject SmokeParticle;
    public GameObject Wheel;

    GamePlayHud Menu;
    public GameObject BackCameraObject;
    bool isBackCameraOn;
    Vector3 pos;
	// Use this for initialization
	void Start () {

		currentHealth = startingHealth;

        // Menu is only found in the gameplay scene, and reSpawnPlayerCar and UpdateHealth use it
        // without this check, so they expect that scene.
        if (Application.loadedLevelName == Constant.GameplayScreen)
        {
            Menu = FindObjectOfType<GamePlayHud>().GetComponent<GamePlayHud>();

        }
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Damage(float damage){

		currentHealth -= damage;

        if (gameObject.tag == "Enemy")
        {

            pos = HealthBar.transform.localScale;
            // The bar's z scale is the fraction left, e.g. 30 of 100 gives 0.3.
            pos.z = currentHealth / startingHealth;
            HealthBar.transform.localScale = pos;

            // Death needs health strictly below zero. The enabled check keeps a car disabled by an
            // earlier hit from being counted again.
            if (currentHealth < 0f && gameObject.GetComponent<HealthScript>().enabled)
            {

                // LevelBaseTask polls this remaining-kill counter to end a wave.
                Constant.EnemyTaskLevelBase--;

                // Level 13 also adds a point to the score for each kill.
                if (Constant.Selected_Level == 13)
                {
                    Menu.UpdateScore(1);
                }

                HealthBar.SetActive(false);
                gameObject.GetComponent<RCC_CarControllerV3>().enabled = false;
                gameObject.GetComponent<RCC_AICarController>().enabled = false;
                gameObject.GetComponent<EnemyDamage>().enabled = false;
                gameObject.GetComponent<HealthScript>().enabled = false;
                Wheel.SetActive(false);
                StartCoroutine(HideCar());

            }

            else if (currentHealth / startingHealth <= 0.5f)
            {

                // Enemies smoke at half health or less, while the player's threshold below is 0.4.
                SmokeParticle.SetActive(true);

            }
        }


        if (gameObject.tag == "Player")
        {
            if (Application.loadedLevelName == Constant.GameplayScreen)
            {

                Menu.UpdateHeealth(currentHealth / startingHealth);
            }
            if (currentHealth < 0f)
            {

                if (Application.loadedLevelName == Constant.GameplayScreen)
                {
                    Menu.ShowFailedDialog();
                }

                StartCoroutine(HideCar());

            }


            else if (currentHealth / startingHealth <= 0.4f)
            {

                SmokeParticle.SetActive(true);

            }
        }

	}


	IEnumerator HideCar(){

		if (currentHealth < 0f)
		{
            // Clamps health at 0 so later ratios sent to the HUD are not negative.
            currentHealth = 0f;
			NotDestroyedObjects.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            // The wrecked model appears 0.3 s after the intact one is hidden.
            destroyedObjects.SetActive(true);
		}

		yield return new WaitForSeconds(3f);

		// Outside the home screen the player car is kept after the delay, so reSpawnPlayerCar can
		// restore it.
		if (Application.loadedLevelName == Constant.HomeScreen || gameObject.CompareTag("Enemy"))
        {
            Destroy(gameObject);
            Resources.UnloadUnusedAssets();
        }

	} 


    public void OnBackCamera()
    {

        // Each call flips between the back camera and the radar, so only one of them is active at
        // a time.
        if (!isBackCameraOn)
        {

            BackCameraObject.SetActive(true);
            gameObject.GetComponent<RadarSystem>().enabled = false;
            isBackCameraOn = true;

        }

        else
        {
            BackCameraObject.SetActive(false);
            gameObject.GetComponent<RadarSystem>().enabled = true;
            isBackCameraOn = false;
        }

    }

    public void reSpawnPlayerCar()
    {
        // Respawns at half health, set upright and raised 3 units.
        currentHealth = startingHealth/2;
        Menu.UpdateHeealth(currentHealth / startingHealth);
        NotDestroyedObjects.SetActive(true);
        destroyedObjects.SetActive(false);
        SmokeParticle.SetActive(false);
        transform.rotation = Quaternion.identity;
        transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
    }

    public void UpdateHealth()
    {

        // Heals 30% of current health rather than of the maximum, e.g. 40 of 100 becomes 52, and
        // caps the result at startingHealth.
        currentHealth = currentHealth + (currentHealth * 0.3f);
        if(currentHealth >= startingHealth)
        {
            currentHealth = startingHealth;
        }
        Menu.UpdateHeealth(currentHealth / startingHealth);
    }
}
