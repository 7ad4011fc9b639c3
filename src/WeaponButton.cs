using UnityEngine;

// Selects its drone weapon; a weapon the drone's slots leave switched off cannot be chosen.
public class WeaponButton : ButtonComponent
{
    [SerializeField] private Weapon _weapon;

    // The drone has loaded its loadout before the HUD wakes, so the weapon's state is known here.
    protected override void Awake()
    {
        base.Awake();
        Enable(_weapon.gameObject.activeInHierarchy);
    }

    protected override void OnClick()
    {
        UAV.Instance.ChooseWeapon((IDroneWeapon)_weapon);
    }
}
