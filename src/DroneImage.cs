/// <summary>
/// Shows the drone sprite on its Image. When the base Init returns false, it subscribes to the
/// display or select event, chosen by DisplayType. Load shows the saved drone.
/// </summary>
public class DroneImage : LoadoutImage, ILoadable
{
	public override bool Init()
	{
		if(base.Init())
		{
			return true;
		}

		if (DisplayType == DisplayType.Displayed)
		{
			LoadoutManager.Instance.OnDroneDisplay += loadoutType =>
			{
				ChangeImage(loadoutType);
			};
		}
		else if (DisplayType == DisplayType.Selected)
		{
			LoadoutManager.Instance.OnDroneSelect += loadoutType => {
				ChangeImage(loadoutType);
			};
		}
		return false;
	}

	#region Loadable
	public void Load()
	{
		ChangeImage(SaveManager.Instance.SavedDrone);
	}
	#endregion
}
