/*
 * Abstract base that shows a loadout's localized category name through a LocalizedText; subclasses
 * choose which events call ChangeText.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class LoadoutTypeText : LoadoutGraphic
{
    protected LocalizedText _text;

    public override bool Init()
    {
        if (base.Init()) return true;

        _text = GetComponent<LocalizedText>();

        return false;
    }

    protected void ChangeText(LoadoutData type)
    {
        Init();
        _text.SetMultiLanguageText(type.LoadoutType.Name);
    }
}
