/// <summary>
/// Names the nine things that can be upgraded, Damage through MaxWeapons.
/// </summary>
public enum UpgradableType
{
	Damage,
	FireRate,
	Cooldown,
	ReloadSpeed,
	Capacity,
	Radius,
	Armor,
	Flares,
	MaxWeapons
}
