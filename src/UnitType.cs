/// <summary>
/// The five kinds a unit can be, from Infantry to Truck.
/// </summary>
public enum UnitType
{
	Infantry,
	Tank,
	Helicopter,
	Building,
	Truck
}
