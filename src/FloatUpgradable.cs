/*
 * Upgradable whose levels are float amounts with prices, read at the level held in save data.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FloatUpgradable", menuName = "Upgradable/FloatUpgradable", order = 1)]
public class FloatUpgradable : Upgradable
{
    public FloatLevel[] Values;

    public override float Percentage
    {
        get
        {
            // A Max near zero would divide by about zero, so the bar shows full instead.
            if (Max < 0.001f)
            {
                return 1; 
            }
            return Values[CurrentLevel].Amount / Max;
        }
    }
    
    public float Amount => Values[CurrentLevel].Amount;

    public override float PrevAmount => Values[Mathf.Clamp(CurrentLevel, 0, Values.Length - 1)].Amount;

    public override float NextAmount => Values[Mathf.Clamp(CurrentLevel + 1, 0, Values.Length - 1)].Amount;

    /// <summary>
    /// This is the price of the next level. At the top level the clamp returns the current entry:
    /// with 3 levels at level 2, it reads index 2.
    /// </summary>
    public override int Price => Values[Mathf.Clamp(CurrentLevel + 1, 0, Values.Length - 1)].Price;

    public override bool AtMaxLevel => CurrentLevel == Values.Length - 1;
    public override int MaxLevel => Values.Length - 1;
}
