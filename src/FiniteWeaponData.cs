/*
 * Base for weapons that use a pooled projectile; Init adds reload speed as an upgradable.
 */
using UnityEngine;

public abstract class FiniteWeaponData : WeaponData
{
    public PoolType PoolType;
    public FloatUpgradable ReloadSpeed;

    public override void Init()
    {
        base.Init();
        UpgradableList.Add(ReloadSpeed);
    }
}
