/// <summary>
/// Holds one bomb, with a reload time that is the reciprocal of the bomb's ReloadSpeed. Example: a
/// speed of 0.5 gives 2 s.
/// </summary>
public class UAVBombResource : Resource, ILoadable
{
	public void Load()
	{
		_maxAmmo = 1;
		_reloadTime = 1f / (BombLauncher.Instance.WeaponData as BombData).ReloadSpeed.Amount;
	}
}
