/*
 * Asset naming a loadout category with a translated name and a sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New WeaponType", menuName = "Hangar/LoadoutType", order = 2)]
public class LoadoutType : ScriptableObject
{
    public MultiLanguageText Name;
    public Sprite Sprite;
}
