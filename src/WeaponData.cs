/*
 * Abstract weapon base that adds Damage to the inherited upgradable list during Init.
 */
using UnityEngine;

public abstract class WeaponData : LoadoutData
{
	public RoundType RoundType;

	public IntUpgradable Damage;

	public float ScreenShake = 10f;

	public float FOV = 8f;

	public override void Init()
	{
		base.Init();
		UpgradableList.Add(Damage);
	}
}
