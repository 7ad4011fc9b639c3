/*
 * Each saved value is kept both in a property and under a PlayerPrefs key, and every handler
 * updates the two together. Load needs DataContainer.Instance, which supplies the assets and the
 * defaults. Hangar managers are subscribed in Awake, while the player and objective manager are
 * subscribed in Start. Mission completion goes through SaveMissionComplete, which sets mission
 * statuses and objective marks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's progress in PlayerPrefs: loaded in Awake, saved whenever the scene's managers and
/// the player raise a change. Dictionaries hold an entry for every asset of their kind.
/// </summary>
public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;

    // Entries are saved one key each: prefix + the asset's Name (ObjectiveData has none: its asset name).
    private const string PurchasedPrefix = "Purchased.";
    private const string MissionPrefix = "Mission.";
    private const string ObjectivePrefix = "Objective.";
    private const string UpgradablePrefix = "Upgradable.";
    private const string WeaponUseTimePrefix = "WeaponUseTime.";

    /// <summary>
    /// With no saved key, Load gives Level 1, Name empty, and the other values 0.
    /// </summary>
    public int Money { get; private set; }
    public int Level { get; private set; }
    public int Experience { get; private set; }
    public string Name { get; private set; }
    public int TotalKilled { get; private set; }

    /// <summary>
    /// Each falls back to the DataContainer default when no saved name matches a known asset.
    /// </summary>
    public DroneData SavedDrone { get; private set; }
    public CannonData SavedCannon { get; private set; }
    public MissileData SavedMissile { get; private set; }
    public BombData SavedBomb { get; private set; }
    public Language SavedLanguage { get; private set; }

    /// <summary>
    /// Keys are the assets DataContainer held when Load ran; reading an entry for any other asset
    /// throws.
    /// </summary>
    public Dictionary<LoadoutData, bool> PurchasedItemDictionary { get; private set; }
    public Dictionary<MissionData, MissionStatus> MissionDictionary { get; private set; }
    public Dictionary<ObjectiveData, bool> CompletedObjectiveDictionary { get; private set; }
    public Dictionary<Upgradable, int> UpgradableLevelDictionary { get; private set; }
    public Dictionary<WeaponData, float> WeaponUseTimeDictionary { get; private set; }

    /// <summary>
    /// Counts only missions whose status is Completed, whether saved or default.
    /// </summary>
    public int CompletedMissionCount => MissionDictionary.Values.Count(status => status == MissionStatus.Completed);
    public int CompletedObjectiveCount => CompletedObjectiveDictionary.Values.Count(completed => completed);

    /// <summary>
    /// The mission MissionManager.Select stored by Name; the mission list's first before any selection.
    /// </summary>
    public MissionData CurrentMission =>
        DataContainer.Instance.Missions.TryGetValue(PlayerPrefs.GetString("MissionName", ""), out var mission)
            ? mission
            : DataContainer.Instance.MissionList.Missions[0];

    /// <summary>
    /// Listens here to the hangar managers so the save is updated before the UI's handlers run.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        Load();

        // A manager absent from this scene, or destroyed along with an earlier one, is skipped by
        // Unity's null check.
        if (LoadoutManager.Instance)
        {
            // SaveSelection writes the asset's Name under the slot key and returns the asset, so
            // the property and the key change together.
            LoadoutManager.Instance.OnDroneSelect += drone => SavedDrone = SaveSelection(drone, "SavedDrone");
            LoadoutManager.Instance.OnCannonSelect += cannon => SavedCannon = SaveSelection(cannon, "SavedCannon");
            LoadoutManager.Instance.OnMissileSelect += missile => SavedMissile = SaveSelection(missile, "SavedMissile");
            LoadoutManager.Instance.OnBombSelect += bomb => SavedBomb = SaveSelection(bomb, "SavedBomb");
            LoadoutManager.Instance.OnLoadoutPurchase += loadout =>
            {
                // Stores 1 for owned, which is the value Load checks for.
                PurchasedItemDictionary[loadout] = true;
                PlayerPrefs.SetInt(PurchasedPrefix + loadout.Name, 1);
            };
        }
        if (UpgradeManager.Instance)
        {
            UpgradeManager.Instance.OnUpgrade += upgradable =>
            {
                // The increment needs an entry made by Load; for example, level 2 becomes 3 both
                // here and under Upgradable. plus the Name.
                UpgradableLevelDictionary[upgradable]++;
                PlayerPrefs.SetInt(UpgradablePrefix + upgradable.Name, UpgradableLevelDictionary[upgradable]);
            };
        }
        if (LanguageManager.Instance)
        {
            LanguageManager.Instance.OnLanguageChange += (Language language) =>
            {
                SavedLanguage = language;
                // Stored by Name so that Load's Find can look the language up again in
                // DataContainer.Languages.
                PlayerPrefs.SetString("SavedLanguage", language.Name);
            };
        }
    }

    /// <summary>
    /// The player and the objective manager are listened to once every object of the scene is awake.
    /// </summary>
    private void Start()
    {
        if (Player.Instance)
        {
            var player = Player.Instance;
            // Each handler stores the value it receives as it is, overwriting the previous key.
            player.Money.OnChange += amount => { Money = amount; PlayerPrefs.SetInt("Money", amount); };
            player.Experience.OnIncrease += amount => { Experience = amount; PlayerPrefs.SetInt("Experience", amount); };
            player.Level.OnLevelUp += level => { Level = level; PlayerPrefs.SetInt("Level", level); };
            player.Name.OnChange += playerName => { Name = playerName; PlayerPrefs.SetString("Name", playerName); };
            player.KillCount.OnChange += count => { TotalKilled = count; PlayerPrefs.SetInt("TotalKilled", count); };
            // Only the weapons in the received dictionary are written; the others keep their
            // stored times.
            player.WeaponUseRate.OnUpdate += SaveWeaponUseTimes;
        }
        if (ObjectiveManager.Instance)
        {
            // ObjectiveManager raises this after paying money and experience, before its complete
            // panel shows.
            ObjectiveManager.Instance.OnMissionComplete += SaveMissionComplete;
        }
    }

    private void Load()
    {
        var data = DataContainer.Instance;
        Money = PlayerPrefs.GetInt("Money", 0);
        Level = PlayerPrefs.GetInt("Level", 1);
        Experience = PlayerPrefs.GetInt("Experience", 0);
        Name = PlayerPrefs.GetString("Name", "");
        TotalKilled = PlayerPrefs.GetInt("TotalKilled", 0);

        // A missing key, or a saved name no longer in the table, gives the DataContainer default.
        SavedDrone = Find(data.DroneDatas, "SavedDrone", data.DefaultDrone);
        SavedCannon = Find(data.CannonDatas, "SavedCannon", data.DefaultCannon);
        SavedMissile = Find(data.MissileDatas, "SavedMissile", data.DefaultMissile);
        SavedBomb = Find(data.BombDatas, "SavedBomb", data.DefaultBomb);
        SavedLanguage = Find(data.Languages, "SavedLanguage", data.PreferedLanguage);

        PurchasedItemDictionary = new Dictionary<LoadoutData, bool>();
        foreach (var loadout in data.LoadoutDatas.Values)
        {
            // Default and free items are owned from the start.
            var owned = loadout.IsDefault || loadout.Price == 0;
            // A saved value overrides the default, and any stored value other than 1 counts as not
            // owned; for example, a free item with no key reads 1 and is owned.
            PurchasedItemDictionary[loadout] = PlayerPrefs.GetInt(PurchasedPrefix + loadout.Name, owned ? 1 : 0) == 1;
        }

        MissionDictionary = new Dictionary<MissionData, MissionStatus>();
        foreach (var mission in data.Missions.Values)
        {
            var status = mission.PlayableByDefault ? MissionStatus.Playable : MissionStatus.Locked;
            // The int is cast back to MissionStatus; with no key, PlayableByDefault picks Playable
            // or Locked.
            MissionDictionary[mission] = (MissionStatus)PlayerPrefs.GetInt(MissionPrefix + mission.Name, (int)status);
        }

        CompletedObjectiveDictionary = new Dictionary<ObjectiveData, bool>();
        foreach (var objective in data.Objectives)
        {
            // Every objective reads as incomplete until some completed mission marks it.
            CompletedObjectiveDictionary[objective] = PlayerPrefs.GetInt(ObjectivePrefix + objective.name, 0) == 1;
        }

        UpgradableLevelDictionary = new Dictionary<Upgradable, int>();
        foreach (var upgradable in data.Upgradables.Values)
        {
            // Level 0 means never upgraded; each OnUpgrade adds one.
            UpgradableLevelDictionary[upgradable] = PlayerPrefs.GetInt(UpgradablePrefix + upgradable.Name, 0);
        }

        WeaponUseTimeDictionary = new Dictionary<WeaponData, float>();
        foreach (var weapon in data.WeaponDatas.Values)
        {
            WeaponUseTimeDictionary[weapon] = PlayerPrefs.GetFloat(WeaponUseTimePrefix + weapon.Name, 0f);
        }
    }

    private static T Find<T>(Dictionary<string, T> table, string key, T fallback) =>
        table.TryGetValue(PlayerPrefs.GetString(key, ""), out var item) ? item : fallback;

    private static T SaveSelection<T>(T loadout, string key) where T : LoadoutData
    {
        // Keyed by slot, so each slot holds a single selected asset.
        PlayerPrefs.SetString(key, loadout.Name);
        return loadout;
    }

    private void SaveWeaponUseTimes(Dictionary<WeaponData, float> useTimes)
    {
        foreach (var pair in useTimes)
        {
            // An indexer set, so a weapon that Load did not list is added rather than throwing.
            WeaponUseTimeDictionary[pair.Key] = pair.Value;
            PlayerPrefs.SetFloat(WeaponUseTimePrefix + pair.Key.Name, pair.Value);
        }
    }

    /// <summary>
    /// The mission becomes completed, the next one in the list playable if it was locked, and every
    /// objective the manager counts as completed is marked. A completed mission ends the first play.
    /// </summary>
    private void SaveMissionComplete(ObjectiveManager objectiveManager)
    {
        var mission = objectiveManager.MissionData;
        // Set even on a replay, overwriting the earlier status with Completed again.
        SetMissionStatus(mission, MissionStatus.Completed);

        var next = DataContainer.Instance.MissionList.GetNextMission(mission);
        // With no next mission nothing is unlocked; a next mission that is Playable or Completed
        // keeps its status, so a replay never moves it back.
        if (next != null && MissionDictionary[next] == MissionStatus.Locked)
        {
            SetMissionStatus(next, MissionStatus.Playable);
        }

        // Marks are only ever set to true, so an objective done once stays counted in
        // CompletedObjectiveCount.
        foreach (var objective in objectiveManager.CompletedObjectives)
        {
            CompletedObjectiveDictionary[objective.ObjectiveData] = true;
            PlayerPrefs.SetInt(ObjectivePrefix + objective.ObjectiveData.name, 1);
        }

        PlayerPrefs.SetInt("FirstPlay", 0);
    }

    private void SetMissionStatus(MissionData mission, MissionStatus status)
    {
        // Memory and PlayerPrefs change together, so the property and the key stay equal.
        MissionDictionary[mission] = status;
        PlayerPrefs.SetInt(MissionPrefix + mission.Name, (int)status);
    }
}
