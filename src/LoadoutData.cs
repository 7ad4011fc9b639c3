/*
 * Base asset for hangar items, holding sprites, translated texts, a type and a price.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class LoadoutData : ScriptableObject
{
    public List<Upgradable> UpgradableList;
    public Sprite Sprite;
    public Sprite LargeSprite;

    public bool IsDefault;

    public string Name;
    public MultiLanguageText Title;
    public MultiLanguageText Description;
    public LoadoutType LoadoutType;
    public int Price;

    public abstract string Type { get; }

    public abstract void Display();

    /// <summary>
    /// Replaces the list with an empty one, so subclasses must call the base first and then add
    /// their upgradables.
    /// </summary>
    public virtual void Init()
    {
        UpgradableList = new List<Upgradable>();
    }
}
