/*
 * Shows a missile's localized category name, following the displayed or selected missile as
 * DisplayType says; Load shows the saved missile.
 */
using UnityEngine;
using RTLTMPro;
public class MissileTypeText : LoadoutTypeText, ILoadable
{
    public override bool Init()
    {
        // A true result means Init already ran, so the subscription is made only once.
        if (base.Init()) return true;

        if (DisplayType == DisplayType.Displayed)
        {
            LoadoutManager.Instance.OnMissileDisplay += (loadoutType) => ChangeText(loadoutType);
        }
        else if (DisplayType == DisplayType.Selected)
        {
            LoadoutManager.Instance.OnMissileSelect += (loadoutType) => ChangeText(loadoutType);
        }

        return false;
    }

    public void Load()
    {
        ChangeText(SaveManager.Instance.SavedMissile);
    }
}
