/*
 * Missile tab of the loadout screen: builds missile buttons in price order, records the displayed
 * missile from missile display events, and starts on the saved missile.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissileList : LoadoutList
{

    public override bool Init()
    {
        if (!base.Init()) return false;

        CreateButtons(DataContainer.Instance.MissileDatas);

        LoadoutManager.Instance.OnMissileDisplay += (type) => Display(type);

        DisplaySelected();

        return true;
    }

    protected override void DisplaySelected()
    {
        SelectLoadedLoadout(SaveManager.Instance.SavedMissile);

        base.DisplaySelected();
    }

    public override void SelectDisplayed()
    {
        base.SelectDisplayed();
        // Casting to MissileData picks the missile overload, which raises OnMissileSelect and then
        // OnLoadoutSelect.
        LoadoutManager.Select(SelectedLoadout as MissileData);
    }
}
