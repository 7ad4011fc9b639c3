/*
 * Abstract base that writes a loadout's Name into a legacy UI Text, following displayed or
 * selected loadouts of any category as DisplayType says.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class LoadoutDescription : LoadoutGraphic
{
    protected Text _text;

    public override bool Init()
    {
        if (base.Init()) return true;

        _text = GetComponent<Text>();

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
        // Makes sure _text is fetched before use; repeat calls return at once.
        Init();

        _text.text = loadout.Name;
    }

}
