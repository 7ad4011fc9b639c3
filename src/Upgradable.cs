/*
 * Base for upgrade tracks whose current level comes from save data. In tutorial missions outside
 * the hangar, the top level is used instead.
 */
using UnityEngine;

public abstract class Upgradable : ScriptableObject
{
    public string Name;
    public UpgradableType Type;
    public float Max;
    public FloatVariable MaxAmount;

    public abstract float Percentage { get; }
    public abstract float PrevAmount { get; }
    public abstract float NextAmount { get; }
    public abstract int Price { get; }

    public int CurrentLevel
    {
        get
        {
            // With no hangar manager and a tutorial mission running, every upgrade reads as maxed.
            if (!HangarManager.Instance &&
                ObjectiveManager.Instance &&
                ObjectiveManager.Instance.MissionData.Tutorial)
            {
                return MaxLevel;
            }

            return SaveManager.Instance.UpgradableLevelDictionary[this];
        }
    }

    public abstract bool AtMaxLevel { get; }
    public abstract int MaxLevel { get; }

    public void Upgrade()
    {
        UpgradeManager.Upgrade(this);
    }
}
