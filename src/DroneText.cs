/*
 * Shows a drone's name, following the displayed or the selected drone as DisplayType says; Load
 * shows the saved drone.
 */
using UnityEngine;
using RTLTMPro;

public class DroneText : LoadoutText, ILoadable
{
    public override bool Init()
    {
        if (base.Init()) return true;

        // Any other DisplayType value leaves the text unsubscribed, so only Load changes it.
        if (DisplayType == DisplayType.Displayed)
        {
            LoadoutManager.Instance.OnDroneDisplay += (loadoutType) => ChangeText(loadoutType);
        }
        else if (DisplayType == DisplayType.Selected)
        {
            LoadoutManager.Instance.OnDroneSelect += (loadoutType) => ChangeText(loadoutType);
        }

        return false;
    }

    public override void Load()
    {
        ChangeText(SaveManager.Instance.SavedDrone);
    }
}
