/*
 * Missile weapon asset that adds Capacity to the inherited upgradable list during Init and sends
 * display to LoadoutManager.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Missile", menuName = "Hangar/Missile", order = 1)]
public class MissileData : FiniteWeaponData
{
	public IntUpgradable Capacity;

	public int MaximumTargets;

	public float ExplosionRadius = 1f;

	public override string Type => "Missile";

	public override void Init()
	{
		base.Init();
		UpgradableList.Add(Capacity);
	}

	public override void Display()
	{
		LoadoutManager.Display(this);
	}
}
