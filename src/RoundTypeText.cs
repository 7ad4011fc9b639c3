/*
 * Shows the localized round-type text of the displayed or selected loadout, as DisplayType says,
 * when that loadout is WeaponData.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundTypeText : LoadoutGraphic
{
    protected LocalizedText _text;

    public override bool Init()
    {
        if (base.Init()) return true;

        _text = GetComponent<LocalizedText>();

        // Other DisplayType values subscribe to nothing.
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

    protected void ChangeText(LoadoutData loadout)
    {
        Init();

        WeaponData weapon = loadout as WeaponData;

        // Loadouts that aren't WeaponData cast to null and leave the last text in place.
        if (weapon)
            _text.SetMultiLanguageText(weapon.RoundType.MultiLanguageText);
    }
}
