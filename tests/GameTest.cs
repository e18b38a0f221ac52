using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh through the example's scenes and commands, with its own
// PlayerPrefs file (the player's saved progress is left alone) and cleared static state.
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "derby-tests-" + Environment.ProcessId, "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		EngineHost.Reset();
		foreach (var field in typeof(Constant).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		BackStack.stack.Clear();
		PELDERIXStore.gssstore = null;
		PELDERIXInAppPurchases.paidForTest = false;
	}

	// A script's error is logged by the engine, not thrown: no test may leave one behind.
	public void Dispose() => Assert.DoesNotContain("Exception", Log);

	protected string Log => log.ToString();
	protected static void Do(params string[] lines) { foreach (var line in lines) Player.Do(line); }
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => Get<Text>(name).text;
	protected static int Coins { get { return PlayerPrefs.GetInt(Constant.PlayerCoins); } set { PlayerPrefs.SetInt(Constant.PlayerCoins, value); } }

	// From the splash screen into the main menu.
	protected static void Boot()
	{
		Scenes.Start();
		Do("wait 0.1");
	}

	// A returning player, with that mode's progress reached, goes through the menu into a level.
	protected static void PlayLevel(int level, int reached = 1)
	{
		int episode = level <= 5 ? 1 : level <= 15 ? 2 : 3;
		foreach (var (key, mode) in new[] { (Constant.level, 1), (Constant.E2level, 2), (Constant.E3level, 3) })
			PlayerPrefs.SetInt(key, mode == episode ? reached : 1);
		Coins = 1000;
		Boot();
		Do("click MainMenuScript Play", "click MainMenuScript OnNextPressed", "click MainMenuScript OnEpisode" + episode + "Click",
			"click Level" + level + " OnPlayPressed", "wait 0.1");
	}

	protected static void EnterCar(int car = 1) =>
		Do("click Canvas CloseObjectiveDialog", "enter CarTrigger" + car + " Player", "click CarTrigger" + car + " EnterInCar", "wait 3");

	// Two hits from the player's car wreck an enemy (60 damage each, 100 health).
	protected static void Wreck(params int[] enemies)
	{
		foreach (int enemy in enemies)
			Do("hit Enemy" + enemy + " PlayerCar1", "hit Enemy" + enemy + " PlayerCar1");
	}
}
