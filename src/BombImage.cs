/// <summary>
/// Shows the bomb sprite on its Image. When the base Init returns false, it subscribes to the
/// display or select event, chosen by DisplayType. Load shows the saved bomb.
/// </summary>
public class BombImage : LoadoutImage, ILoadable
{


	public override bool Init()
	{
		if (base.Init())
		{
			return true;
		}

		if (DisplayType == DisplayType.Displayed)
		{
			LoadoutManager.Instance.OnBombDisplay += loadoutType => {
				ChangeImage(loadoutType);
			};
		}
		else if (DisplayType == DisplayType.Selected)
		{
			LoadoutManager.Instance.OnBombSelect += loadoutType => {

				ChangeImage(loadoutType);
			};
		}
		return false;

	}

	#region Loadable
	public void Load()
	{
		ChangeImage(SaveManager.Instance.SavedBomb);
	}
	#endregion
}
