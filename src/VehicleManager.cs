/*
 * Keeps each garage car's lock, stats and upgrade counts in PlayerPrefs, under keys made of
 * "Vehicle", the car's index and the stat name. Vehicle objects are rebuilt from those keys on
 * every read of vehicleArray. The static methods write the keys, and the next read of vehicleArray
 * sees the change.
 */
using UnityEngine;

/// <summary>
/// One garage car: its lock and price, its stats with their maxima, and the upgrade steps taken.
/// </summary>
public class Vehicle {
	/// <summary>
	/// 0 means open and 1 locked; Unlockcar writes this value.
	/// </summary>
	public int isLoacked;
	public int Price;
	public int Health;
	public int MaxHealth;
	public int Engine;
	public int MaxEngine;
	public int Brakes;
	public int MaxBrakes;
	public int healthTotalUpgradeLevel;
	public int engineTotalUpgradeLevel;
	public int brakeTotalUpgradeLevel;
	public int[] HealthUpgradeParice;
	public int[] EngineUpgradePrice;
	public int[] BrakesUpgradePrice;
}

/// <summary>
/// The six garage cars, read from PlayerPrefs so a bought car or an upgrade lasts; the first is open.
/// Each stat's maximum is three upgrade steps (50 health, 2000 engine, 2000 brakes) above its start.
/// </summary>
public static class VehicleManager {

	static readonly int[] Prices = { 0, 2000, 3500, 5000, 7500, 10000 };
	static readonly int[] StartHealth = { 1000, 1100, 1200, 1300, 1400, 1500 };
	static readonly int[] StartEngine = { 4000, 5000, 6000, 7000, 8000, 9000 };
	static readonly int[] StartBrakes = { 3000, 3500, 4000, 4500, 5000, 5500 };
	static readonly int[] UpgradePrices = { 500, 1000, 1500 };

	public static Vehicle[] vehicleArray {
		get {
			// A new array is built on every read, so editing a returned Vehicle changes nothing
			// stored. The six entries follow Prices.Length, and the start arrays need as many.
			Vehicle[] vehicles = new Vehicle[Prices.Length];
			for (int i = 0; i < vehicles.Length; i++) {
				// All three upgrade price fields of every car point to the one UpgradePrices
				// array.
				vehicles [i] = new Vehicle {
					isLoacked = PlayerPrefs.GetInt ("Vehicle" + i + "Locked", i == 0 ? 0 : 1),
					Price = Prices [i],
					Health = PlayerPrefs.GetInt ("Vehicle" + i + "Health", StartHealth [i]),
					MaxHealth = StartHealth [i] + 3 * 50,
					Engine = PlayerPrefs.GetInt ("Vehicle" + i + "Engine", StartEngine [i]),
					MaxEngine = StartEngine [i] + 3 * 2000,
					Brakes = PlayerPrefs.GetInt ("Vehicle" + i + "Brakes", StartBrakes [i]),
					MaxBrakes = StartBrakes [i] + 3 * 2000,
					healthTotalUpgradeLevel = PlayerPrefs.GetInt ("Vehicle" + i + "HealthLevel"),
					engineTotalUpgradeLevel = PlayerPrefs.GetInt ("Vehicle" + i + "EngineLevel"),
					brakeTotalUpgradeLevel = PlayerPrefs.GetInt ("Vehicle" + i + "BrakesLevel"),
					HealthUpgradeParice = UpgradePrices,
					EngineUpgradePrice = UpgradePrices,
					BrakesUpgradePrice = UpgradePrices
				};
			}
			return vehicles;
		}
	}

	/// <summary>
	/// An index outside 0–5 throws on the start array before anything is written. The level methods
	/// pass 0 as the start and read no array, so any index writes a key.
	/// </summary>
	public static void Healthupgrade (int amount, int index) { Add ("Health", amount, index, StartHealth [index]); }
	public static void healthTotalUpgradeLevel (int levels, int index) { Add ("HealthLevel", levels, index, 0); }
	public static void EngineUpgrade (int amount, int index) { Add ("Engine", amount, index, StartEngine [index]); }
	public static void EngineUpgradeLevel (int levels, int index) { Add ("EngineLevel", levels, index, 0); }
	public static void BrakeUpgrade (int amount, int index) { Add ("Brakes", amount, index, StartBrakes [index]); }
	public static void brakeTotalUpgradeLevel (int levels, int index) { Add ("BrakesLevel", levels, index, 0); }

	public static void Unlockcar (int isLocked, int index) {
		PlayerPrefs.SetInt ("Vehicle" + index + "Locked", isLocked);
	}

	/// <summary>
	/// Reads the stored value, or the start when the key is unset, and stores it plus amount. For
	/// example, Healthupgrade(50, 1) on a fresh car stores 1100 + 50 = 1150.
	/// </summary>
	static void Add (string stat, int amount, int index, int start) {
		string key = "Vehicle" + index + stat;
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key, start) + amount);
	}
}
