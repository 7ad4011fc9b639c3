/*
 * Bomb tab of the loadout screen: builds bomb buttons ordered by price, tracks the displayed bomb
 * through bomb display events, and starts on the saved bomb.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombList : LoadoutList
{
    public override bool Init()
    {
        if (!base.Init()) return false;

        CreateButtons(DataContainer.Instance.BombDatas);

        LoadoutManager.Instance.OnBombDisplay += (type) => Display(type);

        DisplaySelected();

        return true;
    }

    protected override void DisplaySelected()
    {
        SelectLoadedLoadout(SaveManager.Instance.SavedBomb);
        base.DisplaySelected();
    }

    public override void SelectDisplayed()
    {
        base.SelectDisplayed();
        // The cast picks the bomb overload, so OnBombSelect fires before OnLoadoutSelect.
        LoadoutManager.Select(SelectedLoadout as BombData);
    }


}
