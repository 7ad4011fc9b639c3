/// <summary>
/// Sets the flare capacity from the saved drone's flare count on Load; the reload time keeps its
/// serialized value.
/// </summary>
public class UAVFlareResource : Resource, ILoadable
{
	public void Load()
	{
		_maxAmmo = SaveManager.Instance.SavedDrone.Flares.Amount;
	}
}
