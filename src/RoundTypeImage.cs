/*
 * Shows the round-type sprite of the displayed or selected loadout, as DisplayType says, for
 * loadouts that are WeaponData.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundTypeImage : LoadoutGraphic
{
    protected Image _image;


    public override bool Init()
    {
        if (base.Init()) return true;

        _image = GetComponent<Image>();

        if (DisplayType == DisplayType.Displayed)
        {
            LoadoutManager.Instance.OnLoadoutDisplay += (loadoutData) => ChangeSprite(loadoutData);
        }
        else if (DisplayType == DisplayType.Selected)
        {
            LoadoutManager.Instance.OnLoadoutSelect += (loadoutData) => ChangeSprite(loadoutData);
        }

        return false;
    }

    protected void ChangeSprite(LoadoutData loadout)
    {
        Init();

        WeaponData weapon = loadout as WeaponData;
        // The as cast gives null for other loadouts, so those leave the previous sprite showing.
        if(weapon)
            _image.sprite = weapon.RoundType.Sprite;
    }
}
