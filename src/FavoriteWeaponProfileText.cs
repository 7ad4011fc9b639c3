/*
 * Sets the text once on wake to the name of the player's most-used weapon.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavoriteWeaponProfileText : TextComponent
{
    protected override void Awake()
    {
        base.Awake();
        SetText(Player.Instance.WeaponUseRate.MostUsedWeapon.Key.Name);
    }
}
