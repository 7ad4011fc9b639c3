/*
 * Shows a loadout's localized title, following displayed or selected loadouts of any category as
 * DisplayType says.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadoutTitleText : LoadoutGraphic
{
    protected LocalizedText _text;

    public override bool Init()
    {
        if (base.Init()) return true;

        _text = GetComponent<LocalizedText>();

        // Any other DisplayType leaves the text unsubscribed.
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

    protected void ChangeText(LoadoutData type)
    {
        // Ensures _text is fetched before use.
        Init();
        _text.SetMultiLanguageText(type.Title);
    }
}
