/*
 * Builds the game's lookup tables at Awake and exposes them through the static Instance. Each
 * table loads every asset of one type under the Resources folder "Data/" and keys it by the
 * asset's Name. The loadout types also record their default entries. PreferedLanguage picks a
 * language from the loaded set. Awake fills loadout types, then upgradables, languages and
 * missions, in that order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataContainer : MonoBehaviour
{
	public static DataContainer Instance;
	public List<ObjectiveData> Objectives { get; private set; }
	public Dictionary<string, MissionData> Missions { get; private set; }
	public MissionList MissionList { get; private set; }
	public Dictionary<string, Upgradable> Upgradables { get; private set; }
	public Dictionary<string, LoadoutData> LoadoutDatas { get; private set; }
	public Dictionary<string, WeaponData> WeaponDatas { get; private set; }
	public Dictionary<string, DroneData> DroneDatas { get; private set; }
	public Dictionary<string, CannonData> CannonDatas { get; private set; }
	public Dictionary<string, MissileData> MissileDatas { get; private set; }
	public Dictionary<string, BombData> BombDatas { get; private set; }
	public Dictionary<string, Language> Languages { get; private set; }
	public DroneData DefaultDrone { get; private set; }
	public CannonData DefaultCannon { get; private set; }
	public MissileData DefaultMissile { get; private set; }
	public BombData DefaultBomb { get; private set; }
	public Language PreferedLanguage
	{
		get
		{

			// Keeps the English language in case no language matches the system language. If
			// several are English, the last one seen is kept.
			Language result = null;

			foreach(Language language in Languages.Values)
			{
				if(language.systemLanguageType == SystemLanguage.English)
				{
					result = language;
				}

				// The first exact match returns at once. For example, with a French system and
				// English and German assets, the loop finds no match and the property returns
				// English.
				if (language.systemLanguageType == Application.systemLanguage)
				{
					return language;
				}
			}
			if (result) return result;
			// With no English either, the property returns the dictionary's first entry. An empty
			// dictionary yields a default pair, so the result is null.
			return Languages.FirstOrDefault().Value;
		}
	}
	private void Awake()
	{
		// Instance is assigned before any table is filled, so code that reads it during this Awake
		// sees tables that are still null.
		Instance = this;
		InitTypes();
		InitUpgradables();
		InitLanguages();
		InitMissions();
	}

	private void InitMissions()
	{
		// Needs at least one MissionList asset under "Data/", or indexing [0] throws. If there are
		// several, the first one LoadAll returns is used.
		MissionList = Resources.LoadAll<MissionList>("Data/")[0];

		var missionDatas = Resources.LoadAll<MissionData>("Data/");
		Missions = new Dictionary<string, MissionData>();
		foreach (var missionData in missionDatas)
		{
			// Keyed by each asset's Name field, as the other tables. Duplicate keys overwrite, so
			// the last loaded wins.
			Missions[missionData.Name] = missionData;
		}

		var objectiveDatas = Resources.LoadAll<ObjectiveData>("Data/");
		// Objectives stay in load order as a list, not keyed by name.
		Objectives = new List<ObjectiveData>();
		foreach (var objectiveData in objectiveDatas)
		{
			Objectives.Add(objectiveData);
		}
	}

	private void InitUpgradables()
	{
		var upgradables = Resources.LoadAll<Upgradable>("Data/");
		Upgradables = new Dictionary<string, Upgradable>();
		foreach (var upgradable in upgradables)
		{
			Upgradables[upgradable.Name] = upgradable;
		}
	}

	private void InitTypes()
	{

		var loadoutDatas = Resources.LoadAll<LoadoutData>("Data/");
		LoadoutDatas = new Dictionary<string, LoadoutData>();
		foreach (var loadoutData in loadoutDatas)
		{
			// Each LoadoutData is initialized before it is stored, so every entry in the table has
			// had Init called.
			loadoutData.Init();
			LoadoutDatas[loadoutData.Name] = loadoutData;
		}

		// LoadAll<T> also returns assets of types derived from T, so cannon and missile assets
		// appear here as well as in their own tables.
		var weaponDatas = Resources.LoadAll<WeaponData>("Data/");
		WeaponDatas = new Dictionary<string, WeaponData>();
		foreach (var weaponData in weaponDatas)
		{
			WeaponDatas[weaponData.Name] = weaponData;
		}

		var droneDatas = Resources.LoadAll<DroneData>("Data/");
		DroneDatas = new Dictionary<string, DroneData>();
		foreach (var droneData in droneDatas)
		{
			DroneDatas[droneData.Name] = droneData;
			// If several assets are marked IsDefault, the last one loaded becomes the default. If
			// none are marked, the default stays null.
			if (droneData.IsDefault)
			{
				DefaultDrone = droneData;
			}
		}

		var cannonDatas = Resources.LoadAll<CannonData>("Data/");
		CannonDatas = new Dictionary<string, CannonData>();
		foreach (var cannonData in cannonDatas)
		{
			CannonDatas[cannonData.Name] = cannonData;
			if (cannonData.IsDefault)
			{
				DefaultCannon = cannonData;
			}
		}

		var missileDatas = Resources.LoadAll<MissileData>("Data/");
		MissileDatas = new Dictionary<string, MissileData>();
		foreach (var missileData in missileDatas)
		{
			MissileDatas[missileData.Name] = missileData;
			if (missileData.IsDefault)
			{
				DefaultMissile = missileData;
			}
		}

		var bombDatas = Resources.LoadAll<BombData>("Data/");
		BombDatas = new Dictionary<string, BombData>();
		foreach (var bombData in bombDatas)
		{
			BombDatas[bombData.Name] = bombData;
			if (bombData.IsDefault)
			{
				DefaultBomb = bombData;
			}
		}
	}

	private void InitLanguages()
	{
		var languages = Resources.LoadAll<Language>("Data/");
		Languages = new Dictionary<string, Language>();
		foreach (var language in languages)
		{
			Languages[language.Name] = language;
		}
	}
}
