/*
 * Shows the category sprite of the displayed or selected loadout from any category, as DisplayType
 * says.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnifiedLoadoutTypeImage : LoadoutGraphic
{
    protected Image _image;


    public override bool Init()
    {
        if (base.Init()) return true;

        // The Image is taken from this object and fetched only once, because repeat Init calls
        // return early.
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

    protected void ChangeSprite(LoadoutData type)
    {
        // Ensures _image is set.
        Init();
        _image.sprite = type.LoadoutType.Sprite;
    }
}
