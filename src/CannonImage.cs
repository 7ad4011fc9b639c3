/// <summary>
/// Shows the cannon sprite on its Image. When the base Init returns false, it subscribes to the
/// display or select event, chosen by DisplayType. Load shows the saved cannon.
/// </summary>
public class CannonImage : LoadoutImage, ILoadable
{
	

	public override bool Init()
	{
		if (base.Init())
		{
			return true;
		}

		if (DisplayType == DisplayType.Displayed)
		{
			LoadoutManager.Instance.OnCannonDisplay += loadoutType => {
				ChangeImage(loadoutType);
			};
		}
		else if (DisplayType == DisplayType.Selected)
		{
			LoadoutManager.Instance.OnCannonSelect += loadoutType => {
				ChangeImage(loadoutType);
			};
		}
		return false;

	}

	#region Loadable
	public void Load()
	{
		ChangeImage(SaveManager.Instance.SavedCannon);
	}
	#endregion
}
