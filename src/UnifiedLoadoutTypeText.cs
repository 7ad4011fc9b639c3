/*
 * Binds the inherited category-name text to the general display or select event, as DisplayType
 * says, so it follows loadouts of every category.
 */
using UnityEngine;

public class UnifiedLoadoutTypeText : LoadoutTypeText
{
    public override bool Init()
    {
        if (base.Init()) return true;

        if (DisplayType == DisplayType.Displayed)
        {
            LoadoutManager.Instance.OnLoadoutDisplay += (loadoutData) => ChangeText(loadoutData);
        }
        else if (DisplayType == DisplayType.Selected)
        {
            LoadoutManager.Instance.OnLoadoutSelect += (loadoutData) => ChangeText(loadoutData);
        }

        return false;
    }
}
