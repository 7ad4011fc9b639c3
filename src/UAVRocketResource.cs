/// <summary>
/// Sets ammo and reload time from the rocket launcher's missile data; reload time is 1 /
/// ReloadSpeed, so a speed of 2 gives 0.5.
/// </summary>
public class UAVRocketResource : Resource, ILoadable
{
	#region ILoadable
	public void Load()
	{
		_maxAmmo = (UAVRocketLauncher.Instance.WeaponData as MissileData).Capacity.Amount;
		_reloadTime = 1/(UAVRocketLauncher.Instance.WeaponData as MissileData).ReloadSpeed.Amount;
		
	}
	#endregion ILoadable
}
