/*
 * Tracks how many seconds each weapon has been selected. Load copies the saved times, and Update
 * adds frame time to the UAV's current weapon. Mission completion raises OnUpdate with the live
 * dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponUseRate : MonoBehaviour, ILoadable {
    public Dictionary<WeaponData, float> WeaponUseTimeDictionary { get; private set; }

    public event Action<Dictionary<WeaponData, float>> OnUpdate;

    public KeyValuePair<WeaponData, float> MostUsedWeapon {
        get {
            KeyValuePair<WeaponData, float> mostUsedWeapon = new KeyValuePair<WeaponData, float>(null, 0f);

            foreach (KeyValuePair<WeaponData, float> pair in WeaponUseTimeDictionary) {
                // The null-key test makes the first entry always replace the placeholder. Later
                // entries win only with strictly more time, so ties keep the earlier one, and an
                // empty dictionary returns null with 0.
                if (mostUsedWeapon.Value < WeaponUseTimeDictionary[pair.Key] || mostUsedWeapon.Key == null) {
                    mostUsedWeapon = pair;
                }
            }

            return mostUsedWeapon;
        }
    }

    private void Awake() {
        OnUpdate += (dictionary) => { };
        // Subscribes only if an ObjectiveManager exists when this Awake runs.
        if (ObjectiveManager.Instance) {
            ObjectiveManager.Instance.OnMissionComplete += (ObjectiveManager obj) => SaveUpdate();
        }
    }

    private void SaveUpdate() {
        OnUpdate(WeaponUseTimeDictionary);
    }

    private void Update() {
        if (UAV.Instance != null) {
            WeaponUseTimeDictionary[UAV.Instance.SelectedWeapon.WeaponData] += Time.deltaTime;
        }
    }

    public void Load() {
        // Copying means time added during play does not write into SaveManager's dictionary
        // directly.
        WeaponUseTimeDictionary = new Dictionary<WeaponData, float>(SaveManager.Instance.WeaponUseTimeDictionary);
    }
}
