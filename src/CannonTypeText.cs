/*
 * Shows a cannon's localized category name, following the displayed or selected cannon as
 * DisplayType says; Load shows the saved cannon.
 */
using UnityEngine;
using RTLTMPro;
public class CannonTypeText : LoadoutTypeText, ILoadable
{
    public override bool Init()
    {
        // A true result means Init already ran, so the subscription is made once.
        if (base.Init()) return true;

        if (DisplayType == DisplayType.Displayed)
        {
            LoadoutManager.Instance.OnCannonDisplay += (loadoutType) => ChangeText(loadoutType);
        }
        else if (DisplayType == DisplayType.Selected)
        {
            LoadoutManager.Instance.OnCannonSelect += (loadoutType) => ChangeText(loadoutType);
        }

        return false;
    }

    public void Load()
    {
        ChangeText(SaveManager.Instance.SavedCannon);
    }
}
