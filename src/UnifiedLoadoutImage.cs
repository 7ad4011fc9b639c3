/// <summary>
/// Binds the inherited ChangeImage to the general display or select event, as DisplayType says, so
/// the image follows every loadout category; setup runs once.
/// </summary>
public class UnifiedLoadoutImage : LoadoutImage
{
    public override bool Init()
    {
        if (base.Init()) return true;

        if (DisplayType == DisplayType.Displayed)
        {
            LoadoutManager.Instance.OnLoadoutDisplay += (loadoutType) => ChangeImage(loadoutType);
        }
        else if (DisplayType == DisplayType.Selected)
        {
            LoadoutManager.Instance.OnLoadoutSelect += (loadoutType) => ChangeImage(loadoutType);
        }

        return false;
    }

}
