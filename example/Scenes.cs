// The host's part: the scenes the game loads, built from the game's own scripts as a scene file would
// hold them. Objects are named after the field they fill or the script they carry; inspector references
// left unset are filled with blank placeholders named after their field. Art is blank.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The six scene names that Build knows, in the order handed to EngineHost. Three come from
	/// Constant, so renaming a screen there changes both this list and Build's case labels. A name
	/// that Build has no case for makes Build throw.
	/// </summary>
	public static readonly string[] BuildOrder = { "Splash", Constant.HomeScreen, Constant.LoadingScreen, Constant.GameplayScreen, "Economy", "AdsExample" };

	/// <summary>
	/// Splash is the default both here and in Program, which passes its first argument instead when
	/// there is one.
	/// </summary>
	public static void Start(string scene = "Splash")
	{
		EngineHost.Scenes = BuildOrder;
		EngineHost.BuildScene = Build;
		EngineHost.Load(scene);
	}

	/// <summary>
	/// Builds one scene from scratch by name. Each case makes its objects and wires the fields a
	/// scene file would hold, then the placeholder pass fills what is still empty. An unknown name
	/// throws ArgumentException before any placeholder is made.
	/// </summary>
	static void Build(string scene)
	{
		switch (scene)
		{
			case "Splash": Obj("GameState").AddComponent<GameState>(); break;
			case Constant.HomeScreen: MainMenu(); break;
			case Constant.LoadingScreen: Obj("Loading").AddComponent<Loading>(); break;
			case Constant.GameplayScreen: Gameplay(); break;
			case "Economy": Economy(); break;
			case "AdsExample": Obj("exampleScript").AddComponent<exampleScript>(); break;
			default: throw new ArgumentException("No scene named " + scene);
		}
		// Runs last so it sees every object the case created and skips the fields the case already
		// set, rather than making a blank for each of them.
		FillPlaceholders();
	}

	/// <summary>
	/// Parent null makes a root object. The active flag is set after parenting, so an inactive
	/// object starts hidden together with its children. For example, Obj("Episode", ui, false) is a
	/// hidden child of the menu.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The added component is returned, so callers reach the new object through .gameObject.
	/// </summary>
	static T Make<T>(string name, Transform parent, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Matched by exact type, so a field typed as a subclass or base class of these, such as Button
	/// or Component, is never filled.
	/// </summary>
	static readonly Type[] PlaceholderTypes = { typeof(GameObject), typeof(Transform), typeof(Text), typeof(Image), typeof(Animation), typeof(Material), typeof(Texture) };

	// A GameObject placeholder starts hidden, as the scripts' dialogs and screens do; the others show.
	static void FillPlaceholders()
	{
		// Only public instance fields are looked at, on every MonoBehaviour of the objects
		// EngineHost.All returns; private and static fields stay as they are.
		foreach (var script in EngineHost.All().SelectMany(g => g.GetComponents<MonoBehaviour>()))
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (!PlaceholderTypes.Contains(type) || field.GetValue(script) as UnityEngine.Object != null)
					continue;
				UnityEngine.Object value;
				// Materials and textures are assets, not components, so they are made on their own
				// instead of on a new child object.
				if (type == typeof(Material) || type == typeof(Texture))
					value = (UnityEngine.Object)Activator.CreateInstance(type);
				else
				{
					// The blank is a child of the script's object, named after the field.
					var g = Obj(field.Name, script.transform, type != typeof(GameObject));
					// A Transform field gets the child's own transform; for Text, Image and
					// Animation the component is added to the child.
					value = type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : g.AddComponent(type);
				}
				// The name is set for every type, so the two assets also appear under their field
				// name when Player prints them.
				value.name = field.Name;
				field.SetValue(script, value);
			}
	}

	/// <summary>
	/// Shared by the menu and gameplay scenes: a root object tagged Sound that carries
	/// SoundManager.
	/// </summary>
	static void Sound()
	{
		var sound = Obj("SoundManager", null, true, "Sound");
		// Added before SoundManager, whose Awake looks the AudioSource up with GetComponent.
		sound.AddComponent<AudioSource>();
		var manager = sound.AddComponent<SoundManager>();
		// 45 clips, Sound0 to Sound44, so PlaySound takes indices 0 to 44.
		manager.Sounds = Enumerable.Range(0, 45).Select(i => new AudioClip { name = "Sound" + i }).ToArray();
		// Index 0 is walking and 1 is running for PlaySoundWithAudioSource; any index from 2 up
		// stops the footsteps.
		manager.CharacterSounds = new[] { new AudioClip { name = "Walking" }, new AudioClip { name = "Running" } };
	}

	static void MainMenu()
	{
		Sound();
		var menu3D = Obj("MainMenu3D");
		menu3D.AddComponent<CutSceneController>();
		var introCar = Obj("IntroCar", menu3D.transform);
		introCar.AddComponent<RCC_CarControllerV3>();
		introCar.AddComponent<RCC_AICarController>();
		introCar.AddComponent<MainMenu3D>().AnotherCar = Obj("AnotherCar", menu3D.transform);
		// Tagged MainCamera so that Camera.main, which CutSceneController uses to reach
		// SmoothFollowMainMenu, finds this camera.
		var camera = Obj("MainCamera", null, true, "MainCamera");
		camera.AddComponent<Camera>();
		var follow = camera.AddComponent<SmoothFollowMainMenu>();
		// The camera starts on the intro car; switchTarget later moves it to MenuView.
		follow.target = introCar.transform;
		follow.menuView = Obj("MenuView", menu3D.transform).transform;

		// Tagged Menu because CutSceneController finds the canvas by that tag and enables the
		// first Animator among its children.
		var canvas = Obj("Canvas", null, true, "Menu");
		// Starts disabled, so the menu animation waits for ShowMainMenu3D to turn it on.
		Make<Animator>("MenuAnimator", canvas.transform).enabled = false;
		var menu = Make<MainMenuScript>("MainMenuScript", canvas.transform);
		Transform ui = menu.transform;
		menu.MainMenu3D = menu3D;
		menu.play = Obj("play", ui);
		menu.MenuMusic = Make<AudioSource>("MenuMusic", ui).gameObject;
		menu.RemoveAds = Make<Button>("RemoveAds", ui).gameObject;
		menu.SettingUp = Obj("SettingUp", ui);
		menu.CarSelectionScreen = Obj("CarSelectionScreen", ui, false);
		menu.nextButton = Obj("nextButton", menu.CarSelectionScreen.transform);
		menu.Episode = Obj("Episode", ui, false);
		menu.EPI2Unlock = Obj("EPI2Unlock", menu.Episode.transform);
		menu.EPI3Unlock = Obj("EPI3Unlock", menu.Episode.transform);
		// Levels 1–5, 6–15 and 16–20: twenty in all, the same count as the entries LevelLoader
		// gets in the gameplay scene.
		menu.EpisodeLevel1 = LevelList(menu, 1, 1, 5);
		menu.EpisodeLevel2 = LevelList(menu, 2, 6, 15);
		menu.EpisodeLevel3 = LevelList(menu, 3, 16, 20);
		var garage = Obj("GraggeCars");
		// Six garage cars, GraggeCar1 to GraggeCar6, one for each car VehicleManager keeps.
		menu.GraggeCars = Enumerable.Range(1, 6).Select(i => Obj("GraggeCar" + i, garage.transform)).ToArray();
		menu.AwayPos = new Vector3(0, -100, 0);
	}

	/// <summary>
	/// Makes a hidden list with one Level button per level, each with a Locked child cover. Button
	/// and cover share the level number, the menu and the episode flags. For example, episode 2
	/// with levels 6 to 15 gives Level6 to Level15, with only IsMediumLevel true.
	/// </summary>
	static GameObject LevelList(MainMenuScript menu, int episode, int first, int last)
	{
		var list = Obj("EpisodeLevel" + episode, menu.transform, false);
		for (int level = first; level <= last; level++)
		{
			var button = Make<LevelButtonController>("Level" + level, list.transform);
			var cover = Make<LockedButtonController>("Locked" + level, button.transform);
			// Chained assignment: LevelNumber and level on the button and level on the cover all
			// get the same number.
			button.level = button.LevelNumber = cover.level = level;
			button.menu = cover.menu = menu;
			button.IsSmallLevel = cover.IsSmallLevel = episode == 1;
			button.IsMediumLevel = cover.IsMediumLevel = episode == 2;
			button.IsHighLevel = cover.IsHighLevel = episode == 3;
		}
		return list;
	}

	/// <summary>
	/// Builds the HUD, the player on foot, six hidden player cars each with an entry trigger, the
	/// level prefabs and the arena props. The control objects and cameras are shared between the
	/// HUD, the player and Env.
	/// </summary>
	static void Gameplay()
	{
		Sound();
		Obj("MainCamera", null, true, "MainCamera").AddComponent<Camera>();
		var hud = Make<GamePlayHud>("Canvas", null);
		hud.tag = "Menu";
		hud.gameObject.AddComponent<RCC_MobileButtons>().enabled = false;
		Transform ui = hud.transform;
		hud.PlayerControls = Obj("PlayerControls", ui);
		// The player starts on foot: the player controls show and the car controls are hidden.
		hud.CarControls = Obj("CarControls", ui, false);
		hud.HealthBar = Make<Image>("HealthBar", ui).gameObject;
		hud.BackMirrorButton = Obj("BackMirrorButton", ui);
		hud.GameplayMusic = Make<AudioSource>("GameplayMusic", ui).gameObject;
		hud.WatchVideoButtonOnLevelFailed = Make<Button>("WatchVideoButtonOnLevelFailed", ui, false).gameObject;
		hud.WatchVideoButtonOnLevelSuccessed = Make<Button>("WatchVideoButtonOnLevelSuccessed", ui, false).gameObject;
		hud.Objectivedialog = Obj("Objectivedialog", ui, false);
		hud.Objective = Make<Text>("Objective", hud.Objectivedialog.transform);
		hud.LevelComplete = Obj("LevelComplete", ui, false);
		hud.LevelBaseCoins = Make<Text>("LevelBaseCoins", hud.LevelComplete.transform);
		// One hidden enter-car button, shared by all six car triggers and the blue car trigger.
		var enterCar = Obj("EntercarButton", ui, false);

		// Tagged PlayerC, not Player. The Player tag goes to the first player car, and EnemyDamage
		// deals damage only when the other object is tagged Player.
		var character = Obj("Player", null, true, "PlayerC");
		character.AddComponent<Animation>();
		character.AddComponent<AudioSource>();
		character.AddComponent<CharacterController>();
		character.AddComponent<PlayerController>();
		var sitting = character.AddComponent<PlayerSittingControler>();
		sitting.PlayerControls = hud.PlayerControls;
		sitting.CarCntrols = hud.CarControls;
		sitting.PlayerCamera = Obj("PlayerCamera");
		sitting.CarCamera = Obj("CarCamera", null, false);

		var env = Make<WirlPoolLevelController>("Env", null);
		env.tag = "Env";
		env.PlayerCharacter = character;
		env.DerbyArena = Obj("DerbyArena", env.transform);
		// Env gets the very objects PlayerSittingControler holds, not copies.
		env.CharaCterControlls = hud.PlayerControls;
		env.carController = hud.CarControls;
		env.PlayerCaemra = sitting.PlayerCamera;
		env.CarCamera = sitting.CarCamera;
		env.TotalCarPos = Obj("TotalCarPos");
		env.ColliderGameObject = Obj("ColliderGameObject");
		// Index i holds PlayerCar(i+1) and its trigger, so the two arrays line up car for car.
		env.PlayerCars = new GameObject[6];
		env.PlayerCarsCollider = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			var car = Obj("PlayerCar" + (i + 1), env.TotalCarPos.transform, false, i == 0 ? "Player" : "Untagged");
			car.AddComponent<Rigidbody>();
			car.AddComponent<RCC_CarControllerV3>().enabled = false;
			car.AddComponent<RadarSystem>().enabled = false;
			car.AddComponent<HealthScript>().NotDestroyedObjects = Obj("NotDestroyedObjects", car.transform);
			Make<Collider>("Body", car.transform);
			// Each trigger lives under ColliderGameObject rather than under its car and starts
			// hidden. Its index is one-based, like the car's name.
			var trigger = Make<CarAnimController>("CarTrigger" + (i + 1), env.ColliderGameObject.transform, false);
			trigger.gameObject.AddComponent<Collider>();
			trigger.index = i + 1;
			trigger.EntercarButton = enterCar;
			trigger.Playercar = car;
			trigger.PlayerCarDoor = Door(car.transform);
			env.PlayerCars[i] = car;
			env.PlayerCarsCollider[i] = trigger.gameObject;
		}
		var blueCar = Make<BlueCarAnimController>("BlueCarTrigger", null);
		blueCar.gameObject.AddComponent<Collider>();
		blueCar.EntercarButton = enterCar;
		blueCar.PlayerCarDoor = Door(blueCar.transform);

		Obj("Door", null, true, "Door").AddComponent<GraggeDoorOpen>();
		// Levels 16 and up send only the second wave to the whirlpool arena, so their prefab has two.
		Transform arena = Level(3), whirlpool = Level(2);
		// Index l−1 holds level l. Levels 1–15 share the one three-wave prefab and levels 16–20
		// share the two-wave one. For example, level 16 is index 15, which is the whirlpool
		// prefab.
		Obj("LevelLoader").AddComponent<LevelLoader>().levelsArray = Enumerable.Range(1, 20).Select(l => l <= 15 ? arena : whirlpool).ToArray();

		Obj("AudienceController").AddComponent<AudienceController>().mAudienceTextures = Enumerable.Range(1, 3).Select(i => new Texture { name = "Audience" + i }).ToArray();
		var steps = Obj("BlinkingSteps");
		for (int i = 1; i <= 4; i++)
			Obj("Step" + i, steps.transform, false);
		steps.AddComponent<BlinkingSteps>();
		Obj("MoveWhirlPool").AddComponent<MoveWhirlPool>();
		// Each prop gets its Rigidbody or Collider first and its script second, on the same
		// object.
		Make<Rigidbody>("movewithtorque", null).gameObject.AddComponent<movewithtorque>();
		Make<Collider>("limitCollider", null).gameObject.AddComponent<limitCollider>();
		Make<Collider>("HitWithDownCollider", null).gameObject.AddComponent<HitWithDownCollider>();
		Obj("RCCResetScene").AddComponent<RCCResetScene>();
	}

	/// <summary>
	/// Returns only the transform of a disabled Animator child named PlayerCarDoor.
	/// </summary>
	static Transform Door(Transform car)
	{
		var door = Make<Animator>("PlayerCarDoor", car);
		door.enabled = false;
		return door.transform;
	}

	// A prefab: kept inactive in the scene, copied by LevelLoader. Two enemies a wave; the first wave's
	// AI waits for the player to get in a car, the later waves arrive driving.
	static Transform Level(int waves)
	{
		var level = Obj("Level", null, false);
		var task = level.AddComponent<LevelBaseTask>();
		task.EnemyWaves = waves;
		// Two enemies per wave, so three waves give {2, 2, 2}.
		task.WaveTask = Enumerable.Repeat(2, waves).ToArray();
		task.GarageCameraAnimation = Make<Animation>("GarageCamera", level.transform, false);
		task.GarageCamera = task.GarageCameraAnimation.gameObject;
		task.CarAnimation = new[] { Obj("CarAnimation1", level.transform, false), Obj("CarAnimation2", level.transform, false) };
		// Wave w gets enemies 2w+1 and 2w+2, active only when w = 0. With three waves, Enemy1 and
		// Enemy2 are shown and Enemy3 to Enemy6 are hidden.
		var enemies = Enumerable.Range(0, waves).Select(w => new[] { Enemy(level, 2 * w + 1, w == 0), Enemy(level, 2 * w + 2, w == 0) }).ToArray();
		// No task field holds the first wave's pair. carsWave3 stays null in a two-wave prefab.
		task.carsWave2 = enemies[1];
		task.carsWave3 = waves > 2 ? enemies[2] : null;
		return level.transform;
	}

	static GameObject Enemy(GameObject level, int number, bool active)
	{
		var enemy = Obj("Enemy" + number, level.transform, active, "Enemy");
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<RCC_CarControllerV3>();
		enemy.AddComponent<RCC_AICarController>().enabled = !active;
		var health = enemy.AddComponent<HealthScript>();
		health.startingHealth = 100;
		health.NotDestroyedObjects = Obj("NotDestroyedObjects", enemy.transform);
		health.HealthBar = Obj("HealthBar", enemy.transform);
		health.Wheel = Obj("Wheel", enemy.transform);
		// Added after HealthScript, which EnemyDamage fetches with GetComponent on each hit.
		enemy.AddComponent<EnemyDamage>();
		Make<Collider>("Body", enemy.transform);
		return enemy;
	}

	/// <summary>
	/// Builds a store with a hidden menu and two hidden dialogs, and an economy screen with rows
	/// for vehicles, episodes and levels.
	/// </summary>
	static void Economy()
	{
		var store = Make<PELDERIXStore>("PELDERIXStore", null);
		store.storeMenu = Make<PELDERIXStoreListener>("storeMenu", store.transform, false).gameObject;
		// The item children are named by in-app ids, the values of Constant's InApp_Package01, 02,
		// 11 and 07.
		foreach (string item in new[] { "coins2000", "coins5000", "removeads", "unlockall" })
			Obj(item, store.storeMenu.transform);
		store.limitedCoinsDialog = Make<PELDERIXLimitedCoinsDialog>("limitedCoinsDialog", store.transform, false).gameObject;
		store.confirmationDialog = Make<PELDERIXConfirmationDialog>("confirmationDialog", store.transform, false).gameObject;
		// Title and Message sit under confirmationDialog/Background/Panel; only Message has a
		// Text.
		var panel = Obj("Panel", Obj("Background", store.confirmationDialog.transform).transform);
		Obj("Title", panel.transform);
		Make<Text>("Message", panel.transform);

		var economy = Make<PELDERIXEconomyExample>("PELDERIXEconomyExample", null);
		Obj("Header", economy.transform);
		Obj("MainScreen", economy.transform);
		// Each call also fills the matching unlock-all field through its out parameter: five
		// vehicle rows, three episode rows, ten level rows.
		economy.Vehicles = Rows(economy, "Vehicle", 5, out economy.unlockAllVehicles);
		economy.Episodes = Rows(economy, "Episode", 3, out economy.unlockAllEpisodes);
		economy.Levels = Rows(economy, "Level", 10, out economy.unlockAllLevels);
	}

	// A screen of rows, each with its icon (child 0) and lock (child 1), and its unlock-all button.
	static GameObject Rows(PELDERIXEconomyExample economy, string row, int count, out GameObject unlockAll)
	{
		var screen = Obj(row + "Screen", economy.transform, false);
		var rows = Obj(row + "s", screen.transform);
		for (int i = 0; i < count; i++)
		{
			// Rows are numbered from 0, so five vehicle rows are named Vehicle0 to Vehicle4.
			var item = Obj(row + i, rows.transform);
			// Icon is made before Lock, so Icon is child 0 and Lock is child 1.
			Obj("Icon", item.transform);
			Obj("Lock", item.transform);
		}
		unlockAll = Obj("unlockAll" + row + "s", screen.transform);
		// Returns the rows container, not the screen that holds it.
		return rows;
	}
}
