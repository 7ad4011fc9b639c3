/// <summary>
/// Four heat states: cooldown, firing, maximum heat, and heated cooldown.
/// </summary>
public enum HeatState
{
	Cooldown,
	Firing,
	MaxHeat,
	HeatedCooldown
}
