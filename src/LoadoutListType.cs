/// <summary>
/// The four loadout lists: cannons, missiles, bombs and drones.
/// </summary>
public enum LoadoutListType
{
	Cannon,
	Missile,
	Bomb,
	Drone
}
