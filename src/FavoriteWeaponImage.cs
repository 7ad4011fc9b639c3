/*
 * Sets the image once on wake to the sprite of the player's most-used weapon.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavoriteWeaponImage : ImageComponent
{
    protected override void Awake()
    {
        base.Awake();
        SetSprite(Player.Instance.WeaponUseRate.MostUsedWeapon.Key.Sprite);
    }
}
