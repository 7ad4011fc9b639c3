/*
 * Asset for a bomb item that adds its blast radius as an upgradable after the finite-weapon ones,
 * and shows itself through LoadoutManager.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Bomb", menuName = "Hangar/Bomb", order = 1)]
public class BombData : FiniteWeaponData
{
    public override string Type => "Bomb";
    public FloatUpgradable Radius;
    public Sprite HudSprite;
    public Sprite HudSpritePressed;

    public override void Init()
    {
        base.Init();
        UpgradableList.Add(Radius);
    }

    public override void Display()
    {
        LoadoutManager.Display(this);
    }
}
