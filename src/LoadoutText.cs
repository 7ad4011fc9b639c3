/*
 * Abstract base that writes a loadout's Name into an RTLTextMeshPro on the same object; subclasses
 * pick the events and supply Load.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;

public abstract class LoadoutText : LoadoutGraphic
{
    protected RTLTextMeshPro _text;

    public abstract void Load();

    public override bool Init()
    {
        if (base.Init()) return true;

        _text = GetComponent<RTLTextMeshPro>();

        return false;
    }

    protected void ChangeText(LoadoutData type)
    {
        Init();
        _text.text = type.Name;
    }
}
