/*
 * Shows weapon slots for the selected drone, and shows a purchase button while it has fewer than
 * three slots. It refreshes on drone selection and on any upgrade.
 */
using UnityEngine;

public class WeaponConstrainer : MonoBehaviour {
    [SerializeField]
    private Transform _cannon;
    [SerializeField]
    private Transform _missile;
    [SerializeField]
    private Transform _bomb;
    [SerializeField]
    private Transform _purchaseButton;

    private void Start() {
        LoadoutManager.Instance.OnDroneSelect += (DroneData droneType) => ChangeDisplay(droneType);
        // Any upgrade redraws from the drone held in SaveManager, not from the upgraded item.
        UpgradeManager.Instance.OnUpgrade += (Upgradable upgradable) => ChangeDisplay(SaveManager.Instance.SavedDrone);

        ChangeDisplay(SaveManager.Instance.SavedDrone);
    }

    private void ChangeDisplay(DroneData droneType) {
        // Hides all slots first, then enables them by count: 0 shows none, 1 the cannon, 2 adds
        // the missile, and 3 or more adds the bomb. With 2, the purchase button stays visible.
        _cannon.gameObject.SetActive(false);
        _missile.gameObject.SetActive(false);
        _bomb.gameObject.SetActive(false);

        if(droneType.MaxWeapons.Amount > 0) {
            _cannon.gameObject.SetActive(true);
        }
        if (droneType.MaxWeapons.Amount > 1) {
            _missile.gameObject.SetActive(true);
        }
        if (droneType.MaxWeapons.Amount > 2) {
            _bomb.gameObject.SetActive(true);
        }

        // The purchase button is optional; the Unity null check skips it when it is unassigned.
        if (_purchaseButton) {
            _purchaseButton.gameObject.SetActive(droneType.MaxWeapons.Amount < 3);
        }
    }
}
