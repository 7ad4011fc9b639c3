/*
 * Upgradable whose levels are integer amounts with prices, read at the level held in save data.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IntUpgradable", menuName = "Upgradable/IntUpgradable", order = 1)]
public class IntUpgradable : Upgradable
{
    public IntLevel[] Values;

    public override float Percentage
    {
        get
        {
            // This guards against dividing by a zero Max; the bar then reads full.
            if (Max == 0)
            {
                return 1;
            }
            // Max is a float, so the division is done in floats; example: 3 of Max 5 gives 0.6.
            return Values[CurrentLevel].Amount / Max;
        }
    }

    public int Amount => Values[CurrentLevel].Amount;

    public override float PrevAmount => Values[Mathf.Clamp(CurrentLevel, 0, Values.Length - 1)].Amount;

    public override float NextAmount => Values[Mathf.Clamp(CurrentLevel + 1, 0, Values.Length - 1)].Amount;

    public override int Price => Values[Mathf.Clamp(CurrentLevel + 1, 0, Values.Length - 1)].Price;

    /// <summary>
    /// True when the level is the last index: for example, level 4 of a five-entry array.
    /// </summary>
    public override bool AtMaxLevel => CurrentLevel == Values.Length - 1;
    public override int MaxLevel => Values.Length - 1;
}
