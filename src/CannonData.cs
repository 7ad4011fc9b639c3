/*
 * Asset for a cannon weapon holding its splash radius, sound clips and pooled effect types. Init
 * appends fire rate and then cooldown to the upgradable list that the base builds.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Cannon", menuName = "Hangar/Cannon", order = 1)]
public class CannonData : WeaponData
{
    /// <summary>
    /// A plain value, not put in UpgradableList, so it has no upgrade levels.
    /// </summary>
    public float SplashRadius = 1;
    public FloatUpgradable Cooldown;
    public FloatUpgradable FireRate;
    public AudioClip StartClip;
    public AudioClip DurationClip;
    public AudioClip EndClip;
    public PoolType LineRenderedBullet;
    public PoolType BulletHitParticles;

    public override string Type => "Cannon";

    public override void Init()
    {
        base.Init();
        UpgradableList.Add(FireRate);
        UpgradableList.Add(Cooldown);
    }

    public override void Display()
    {
        LoadoutManager.Display(this);
    }
}
