/*
 * Plays the derby game's levels end to end through GameTest's helpers. PlayLevel seeds one mode's
 * saved progress and 1000 coins, then clicks through the menu into a level; EnterCar seats the
 * character; Wreck lands two hits on each enemy; Do takes command lines (click, enter, exit, hit,
 * key, wait). Each test then reads the game's state back through named objects, component fields,
 * PlayerPrefs, Constant and the console log, and the wait lengths set how far the game has run
 * before each check. GameObject.Find sees active objects only, so a name that is not found means
 * the object is hidden or destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Level set-up, the car, fighting, waves, complete, failed, pause, props.
public class GameplayTests : GameTest
{
	[Fact]
	public void ArenaLevelIsSetUpWithItsCarsAndObjective()
	{
		PlayLevel(1);
		Assert.True(Shown("Level(Clone)/Enemy1") && Shown("DerbyArena") && Shown("derbyWaypoints"));
		Assert.False(Shown("WhirlPoolWayPoints") || Shown("PlayerCar2") || Shown("CarTrigger2"));
		Assert.Equal(180f, Find("TotalCarPos").transform.eulerAngles.y);
		Assert.Equal(1000f, Get<HealthScript>("PlayerCar1").currentHealth);
		Assert.Equal(Constant.ObjectiveLvl1, TextOf("Objective"));
		Assert.Equal("DaySkyBox", RenderSettings.skybox.name);
		// While the objective dialog is open the game runs at 0.0001 speed, and closing the dialog
		// brings it back to 1.
		Assert.Equal(0.0001f, Time.timeScale);
		Do("click Canvas CloseObjectiveDialog");
		Assert.False(Shown("Objectivedialog"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WhirlpoolLevelShowsEveryUnlockedCar()
	{
		// Unlocking brings PlayerCar3 and its trigger into the level, while PlayerCar2 stays
		// hidden.
		VehicleManager.Unlockcar(0, 2);
		PlayLevel(8);
		Assert.True(Shown("WhirlPoolWayPoints") && Shown("PlayerCar3") && Shown("CarTrigger3"));
		Assert.False(Shown("DerbyArena") || Shown("derbyWaypoints") || Shown("PlayerCar2"));
		Assert.Equal(1200f, Get<HealthScript>("PlayerCar3").startingHealth);
		Assert.Equal("NightSkyBox", RenderSettings.skybox.name);
	}

	[Fact]
	public void EnteringACarSeatsTheDriverAndWakesTheEnemies()
	{
		PlayLevel(1);
		// Fetched before entering: Player is hidden once it is seated (see the last assert), and
		// Find would no longer reach it.
		var sitting = Get<PlayerSittingControler>("Player");
		Do("click Canvas CloseObjectiveDialog", "enter CarTrigger1 Player");
		Assert.True(Shown("EntercarButton"));
		Do("click CarTrigger1 EnterInCar", "wait 2.7");
		Assert.Equal("CarSitting", Get<Animation>("Player").playing);
		Assert.True(Shown("CarCamera") && !Shown("PlayerControls") && !Shown("CarControls"));
		Assert.True(Get<RCC_AICarController>("Enemy1").enabled && Get<RCC_CarControllerV3>("PlayerCar1").enabled && Get<RadarSystem>("PlayerCar1").enabled);
		// At 2.7 s the car camera and controllers are already on but CarControls is not; 0.2 s
		// later the seating is done and Player is gone.
		Do("wait 0.2");
		Assert.True(Shown("CarControls") && Shown("CarTrigger1/Driver") && sitting.backCameraControler.activeSelf);
		Assert.True(Get<RCC_MobileButtons>("Canvas").enabled);
		Assert.False(Shown("Player") || Shown("EntercarButton"));
	}

	[Fact]
	public void EachCarSeatsTheCharacterItsOwnWay()
	{
		VehicleManager.Unlockcar(0, 2);
		PlayLevel(1);
		// Leaving the trigger hides the enter button, and an EnterInCar click after that does
		// nothing: no sitting clip and no car camera.
		Do("click Canvas CloseObjectiveDialog", "enter CarTrigger3 Player", "exit CarTrigger3 Player");
		Assert.False(Shown("EntercarButton"));
		Do("click CarTrigger3 EnterInCar");
		Assert.Null(Get<Animation>("Player").playing);
		Assert.False(Shown("CarCamera"));
		var animation = Get<Animation>("Player");
		Do("enter CarTrigger3 Player", "click CarTrigger3 EnterInCar", "wait 3");
		Assert.Equal("HiluxSitting", animation.playing);
		// Seating moves the Player tag from the default car to the chosen one.
		Assert.Equal("Player", Find("PlayerCar3").tag);
		Assert.Equal("Untagged", Find("PlayerCar1").tag);
		Assert.True(Shown("CarTrigger3/Driver"));

		PlayLevel(1);
		// A fresh level: the blue car has its own trigger and handler, which plays CarSitting and
		// switches on the door's Animator.
		Do("click Canvas CloseObjectiveDialog", "enter BlueCarTrigger Player", "click BlueCarTrigger EnterInCarBlue");
		Assert.Equal("CarSitting", Get<Animation>("Player").playing);
		Assert.True(Get<Animator>("BlueCarTrigger/PlayerCarDoor").enabled);
		Do("wait 3");
		Assert.True(Shown("CarControls"));
	}

	[Fact]
	public void CharacterWalksRunsAndIdles()
	{
		PlayLevel(1);
		var feet = Get<AudioSource>("Player");
		Do("click Player Walking");
		Assert.Equal("walking", Get<Animation>("Player").playing);
		Assert.Equal("Walking", feet.clip.name);
		Do("click Player Running");
		Assert.Equal("running", Get<Animation>("Player").playing);
		Assert.True(feet.isPlaying && feet.clip.name == "Running");
		Do("click Player Idle");
		Assert.Equal("Idle", Get<Animation>("Player").playing);
		Assert.False(feet.isPlaying);
	}

	[Fact]
	public void HitsWreckEnemiesAndCountDownTheWave()
	{
		PlayLevel(1);
		EnterCar();
		// Enemies have 100 health and each hit does 60, so one hit leaves 40 and a bar z scale of
		// 0.4; the player's car, at 1000, also loses 60, and 940/1000 gives the 0.94 fill.
		Do("hit Enemy1 PlayerCar1");
		Assert.Equal(0.4f, Find("Enemy1/HealthBar").transform.localScale.z, 3);
		Assert.True(Shown("Enemy1/SmokeParticle"));
		Assert.Equal(0.94f, Get<Image>("HealthBar").fillAmount, 3);
		// The third hit lands on an enemy that is already wrecked. The wave count falls from 2 to
		// 1, and the car ends at 880, which is two hits of 60, not three.
		Do("hit Enemy1 PlayerCar1", "hit Enemy1 PlayerCar1");
		Assert.Equal(1, Constant.EnemyTaskLevelBase);
		Assert.Equal(880f, Get<HealthScript>("PlayerCar1").currentHealth);
		Assert.False(Get<EnemyDamage>("Enemy1").enabled || Get<RCC_AICarController>("Enemy1").enabled);
		Do("wait 0.35");
		Assert.True(Shown("Enemy1/destroyedObjects") && !Shown("Enemy1/NotDestroyedObjects"));
		Do("wait 3.1");
		Assert.False(Shown("Enemy1"));
	}

	[Fact]
	public void HealthMustFallBelowZeroToWreck()
	{
		PlayLevel(1);
		EnterCar();
		var enemy = Get<HealthScript>("Enemy2");
		// Damage(100) on a 100-health enemy leaves 0, which still counts as alive; one more point
		// takes it below zero.
		enemy.Damage(100);
		Assert.Equal(2, Constant.EnemyTaskLevelBase);
		Assert.True(enemy.enabled);
		enemy.Damage(1);
		Assert.Equal(1, Constant.EnemyTaskLevelBase);
		Assert.False(enemy.enabled);
	}

	[Fact]
	public void LevelThirteenKeepsScoreAndHighScore()
	{
		PlayerPrefs.SetInt(Constant.HighScore, 1);
		// Level 13 is the eighth level of episode 2 (levels 6 to 13), so a reached value of 8
		// makes it the furthest level.
		PlayLevel(13, 8);
		Assert.True(Shown("HighestScore") && Shown("CurrentScore"));
		Assert.Equal("1", TextOf("HighScore"));
		Assert.Equal(Constant.ObjectiveLvl11, TextOf("Objective"));
		EnterCar();
		Wreck(1, 2);
		// Two wrecks give a score of 2, which beats the stored high score of 1 and is saved.
		Assert.Equal("2", TextOf("CUrrentScore"));
		Assert.Equal(2, PlayerPrefs.GetInt(Constant.HighScore));
	}

	[Fact]
	public void GarageCutSceneBringsTheNextWaveAndTheLastCompletes()
	{
		PlayLevel(1);
		EnterCar();
		Wreck(1, 2);
		Assert.Equal(2, Constant.EnemyTaskLevelBase);
		// 4.1 s after the first wave falls, the garage cut scene takes over: the HUD and main
		// camera are hidden and the car is kinematic until the next wave arrives 7 s on.
		Do("wait 4.1");
		Assert.True(Shown("GarageCamera") && Shown("CarAnimation1") && !Shown("Canvas") && !Shown("MainCamera"));
		Assert.True(Get<Animation>("GarageCamera").isPlaying);
		Assert.True(Get<Rigidbody>("PlayerCar1").isKinematic);
		Do("wait 7");
		Assert.True(Shown("Canvas") && Shown("Enemy3") && Shown("Enemy4") && !Shown("GarageCamera"));
		Assert.False(Get<Rigidbody>("PlayerCar1").isKinematic);
		Wreck(3, 4);
		// The third wave comes only after a longer wait; wrecking it completes the level, so level
		// 1 has three waves of two enemies.
		Do("wait 11.2");
		Assert.True(Shown("Enemy5") && Shown("Enemy6"));
		Wreck(5, 6);
		Do("wait 3.1");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void WhirlpoolArenaBringsTheSecondWaveFromLevelSixteen()
	{
		// Level 16 is above 15 and so belongs to episode 3. Its second wave moves to the whirlpool
		// arena behind a fresh objective dialog, and wrecking that wave ends the level.
		PlayLevel(16);
		EnterCar();
		Wreck(1, 2);
		Do("wait 3.1");
		Assert.Equal("Now Move To Whirlpool Arena And Destroy Them....!", TextOf("Objective"));
		Assert.True(Shown("WhirlPoolWayPoints") && Shown("Arrow1") && Shown("Arrow2") && Shown("Enemy3") && !Shown("Door"));
		Assert.Equal(0.0001f, Time.timeScale);
		Do("click Canvas CloseObjectiveDialog");
		Wreck(3, 4);
		Do("wait 3.1");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void LevelCompletePaysUnlocksAndAsksForARating()
	{
		PlayLevel(3, 3);
		Get<GamePlayHud>("Canvas").ShowLevelCompleteDialog();
		Do("click Canvas CloseObjectiveDialog", "wait 3.1");
		Assert.True(Shown("LevelComplete") && Shown("rateUs") && Shown("WatchVideoButtonOnLevelSuccessed"));
		// Coins start at 1000 and level 3 pays 250. Watching the video doubles the reward to 500,
		// which gives the 1500 asserted below.
		Assert.Equal(1250, Coins);
		Assert.Equal(4, PlayerPrefs.GetInt(Constant.level));
		Assert.Contains("Ad: interstitial 2", Log);
		Do("wait 3");
		Assert.Equal("250", TextOf("LevelBaseCoins"));
		Do("click Canvas WatchVideoOnLevelCompleted", "wait 5");
		Assert.Equal(1500, Coins);
		Assert.Equal("500", TextOf("LevelBaseCoins"));
		Do("click Canvas RateUsLater");
		Assert.True(Constant.GetRateUsStatus());
	}

	[Fact]
	public void OnlyTheFurthestLevelOfAModeUnlocksTheNext()
	{
		// Playing level 1 with progress at 3 leaves the progress at 3 and asks for no rating.
		PlayLevel(1, 3);
		Get<GamePlayHud>("Canvas").ShowLevelCompleteDialog();
		Do("click Canvas CloseObjectiveDialog", "wait 3.1");
		Assert.Equal(3, PlayerPrefs.GetInt(Constant.level));
		Assert.False(Shown("rateUs"));

		// Level 7 is the second of episode 2 (6, 7) and matches reached 2, so E2level becomes 3.
		// The coins, reset to 1000 by PlayLevel, end at 1500, a reward of 500.
		PlayLevel(7, 2);
		Get<GamePlayHud>("Canvas").ShowLevelCompleteDialog();
		Do("click Canvas CloseObjectiveDialog", "wait 3.1");
		Assert.Equal(3, PlayerPrefs.GetInt(Constant.E2level));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant.level));
		Assert.Equal(1500, Coins);

		// Level 17 is the second of episode 3 (16, 17); it pays 1000 on top of the reset 1000.
		PlayLevel(17, 2);
		Get<GamePlayHud>("Canvas").ShowLevelCompleteDialog();
		Do("click Canvas CloseObjectiveDialog", "wait 3.1");
		Assert.Equal(3, PlayerPrefs.GetInt(Constant.E3level));
		Assert.Equal(2000, Coins);
	}

	[Fact]
	public void LevelFailsWhenTheCarIsWreckedOrTheCharacterFalls()
	{
		VehicleManager.Unlockcar(0, 1);
		PlayLevel(1);
		EnterCar(2);
		// The second car's full health is 1100, since 550 reads as a half bar. Damage(1101) takes
		// it to -1, below zero, which wrecks it.
		Get<HealthScript>("PlayerCar2").Damage(1101);
		Do("wait 2.1");
		Assert.True(Shown("LevelFail") && Shown("WatchVideoButtonOnLevelFailed"));
		Assert.Contains("Level Failed:Lvl:1", Log);
		Do("click Canvas WatchVideoPressed");
		Assert.Equal(550f, Get<HealthScript>("PlayerCar2").currentHealth);
		Assert.Equal(0.5f, Get<Image>("HealthBar").fillAmount);
		Assert.True(Shown("PlayerCar2/NotDestroyedObjects"));
		Do("wait 1");
		Assert.False(Shown("LevelFail"));

		PlayLevel(1);
		// A fall onto HitWithDownCollider fails the level without any car involved.
		Do("click Canvas CloseObjectiveDialog", "enter HitWithDownCollider Player", "wait 2.1");
		Assert.True(Shown("LevelFail"));
	}

	[Fact]
	public void PauseStallsTimedDialogsUntilResumed()
	{
		PlayLevel(1);
		// Escape does nothing while the opening objective dialog is up.
		Do("key Escape");
		Assert.False(Shown("PauseDialog"));
		Do("click Canvas CloseObjectiveDialog", "key Escape");
		Assert.True(Shown("PauseDialog"));
		Get<GamePlayHud>("Canvas").ShowLevelCompleteDialog();
		// The complete dialog is timed, and 5 s of waiting while paused does not bring it up.
		Do("wait 5");
		Assert.False(Shown("LevelComplete"));
		Do("key Escape");
		Assert.False(Shown("PauseDialog"));
		Assert.Equal(1f, Time.timeScale);
		Do("click Canvas OnPausePressed", "click Canvas OnResumePressed", "wait 3.1");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void RestartHomeAndNextLeaveTheLevel()
	{
		PlayLevel(2, 2);
		Do("click Canvas OnRestartPressed");
		Assert.Equal(Constant.LoadingScreen, Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal(Constant.GameplayScreen, Application.loadedLevelName);
		Assert.Equal(Constant.ObjectiveLvl2, TextOf("Objective"));
		Do("click Canvas OnHomePressed", "wait 0.1");
		Assert.True(Shown("play") && Shown("IntroCar"));
		PlayLevel(2, 2);
		Do("click Canvas OnNextPressed", "wait 0.1");
		Assert.Equal(Constant.HomeScreen, Application.loadedLevelName);
		Assert.True(Shown("CarSelectionScreen") && !Shown("play"));
	}

	[Fact]
	public void BackMirrorAndRepair()
	{
		VehicleManager.Unlockcar(0, 1);
		PlayLevel(1);
		EnterCar(2);
		Do("click Canvas OnBackCameraPressed");
		Assert.True(Shown("PlayerCar2/BackCameraObject") && Shown("BackMirrorButtonTransparent") && !Shown("BackMirrorButton"));
		Assert.False(Get<RadarSystem>("PlayerCar2").enabled);
		Do("click Canvas OnBackCameraPressed");
		Assert.False(Shown("PlayerCar2/BackCameraObject"));
		Assert.True(Get<RadarSystem>("PlayerCar2").enabled);
		Get<HealthScript>("PlayerCar2").Damage(550);
		// 1100 - 550 leaves 550. UpdateHealth adds 165 (15% of 1100) to reach 715, and 715/1100
		// gives the 0.65 fill.
		Do("click PlayerCar2 UpdateHealth");
		Assert.Equal(715f, Get<HealthScript>("PlayerCar2").currentHealth);
		Assert.Equal(0.65f, Get<Image>("HealthBar").fillAmount, 3);
	}

	[Fact]
	public void PropsMove()
	{
		PlayLevel(1);
		var audience = Get<AudienceController>("AudienceController").mAudienceMaterial;
		// The audience texture changes on the first frame and again by 0.5 s, and Step1 and Step2
		// appear 0.1 s apart.
		Do("click Canvas CloseObjectiveDialog", "wait 0.02");
		Assert.Equal("Audience2", audience.mainTexture.name);
		Do("wait 0.5");
		Assert.Equal("Audience3", audience.mainTexture.name);
		Assert.True(Shown("Step1"));
		Do("wait 0.1");
		Assert.True(Shown("Step2"));
		Do("wait 6");
		Assert.Equal(5f, Find("Door").transform.localPosition.y, 1);
		Assert.True(Find("MoveWhirlPool").transform.localRotation.eulerAngles.y > 6f);
		Assert.True(Get<Rigidbody>("movewithtorque").angularVelocity.y > 0f);
	}

	[Fact]
	public void CollidersTurnBackAndDestroyAndRReloads()
	{
		PlayLevel(1);
		var enemy = Get<RCC_CarControllerV3>("Enemy1");
		// The direction is set to reverse first, so that entering limitCollider visibly sets it
		// back to 1.
		enemy.direction = -1;
		Do("enter limitCollider Enemy1");
		Assert.Equal(1, enemy.direction);
		// A car dropped onto HitWithDownCollider is gone within 3.5 s and counts toward the wave,
		// 2 to 1, just as a wreck does.
		Do("click Canvas CloseObjectiveDialog", "enter HitWithDownCollider Enemy1/Body", "wait 3.5");
		Assert.False(Shown("Enemy1"));
		Assert.Equal(1, Constant.EnemyTaskLevelBase);
		EnterCar();
		Assert.True(Get<RCC_AICarController>("Enemy2").enabled);
		Do("key R");
		// Split yields one more piece than there are matches, so this counts two loads of
		// Gameplay: the level start and the reload from R.
		Assert.Equal(2, Log.Split("Scene loaded: Gameplay").Length - 1);
	}
}
