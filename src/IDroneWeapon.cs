/// <summary>
/// What a drone weapon exposes: its data, view, aim and firing.
/// </summary>
public interface IDroneWeapon
{
	WeaponData WeaponData { get; }

	float FieldOfView { get; }

	float AimSensivity { get; }

	bool PressFire { get; }

	bool FireUAVWeapon();
}
