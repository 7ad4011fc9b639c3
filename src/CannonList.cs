/*
 * Cannon tab of the loadout screen: builds cannon buttons in price order, records the displayed
 * cannon from cannon display events, and starts on the saved cannon.
 */
using UnityEngine;
using UnityEngine.UI;

public class CannonList : LoadoutList
{
    public override bool Init()
    {
        if (!base.Init()) return false;

        CreateButtons(DataContainer.Instance.CannonDatas);

        LoadoutManager.Instance.OnCannonDisplay += (type) => Display(type);

        DisplaySelected();
     
        return true;
    }

    protected override void DisplaySelected()
    {
        SelectLoadedLoadout(SaveManager.Instance.SavedCannon);

        base.DisplaySelected();
    }

    public override void SelectDisplayed()
    {
        base.SelectDisplayed();
        // Casting to CannonData picks the cannon overload, which raises OnCannonSelect and then
        // OnLoadoutSelect.
        LoadoutManager.Select(SelectedLoadout as CannonData);
    }
}
