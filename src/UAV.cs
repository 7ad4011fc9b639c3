/*
 * Player drone actor holding its child IDroneWeapon components. It selects and fires them,
 * announcing both through events that AutoTargetSystem and ShakingPivot listen to. Dying also
 * makes ObjectiveManager check objective completion.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UAV : Actor
{
    public static UAV Instance;

    public event Action<IDroneWeapon> OnWeaponSelect;
    public event Action<IDroneWeapon> OnWeaponFire;

    public List<IDroneWeapon> Weapons { get; private set; }
    public IDroneWeapon SelectedWeapon { get; private set; }
    
    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        OnWeaponSelect += weapon => { };
        OnWeaponFire += weapon => { };
        Weapons = new List<IDroneWeapon>(GetComponentsInChildren<IDroneWeapon>());
    }

    void Start()
    {
        // For objects present at scene load, this runs after every Awake, so listeners subscribed
        // there hear the first selection. At least one weapon is needed.
        ChooseWeapon(Weapons[0]);
    }

    public void ChooseWeapon(IDroneWeapon weapon)
    {
        SelectedWeapon = weapon;
        OnWeaponSelect.Invoke(SelectedWeapon);
    }

    public void FireWeapon()
    {
        if (SelectedWeapon == null)
            return;

        if(SelectedWeapon.FireUAVWeapon())
            OnWeaponFire.Invoke(SelectedWeapon);
    }

    protected override void Die(float delay)
    {
        base.Die(delay);
        ObjectiveManager.Instance.CheckCompletionOnDeath();
    }
}
